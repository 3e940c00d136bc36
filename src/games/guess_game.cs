/*
 * Holds four console games, each in its own class, with state that the runner's loop reads.
 * guess_game counts guesses against one hidden number. typing_reaction and math_game count wrong
 * answers and end at five. rps_game plays one round. Input methods prompt and parse a line.
 * guess_game and rps_game prompt again on bad input. math_game turns it into 0, and
 * typing_reaction turns it into default, which the next check then judges as a wrong answer.
 */
namespace console_games.games;


class guess_game
{
    /// <summary>
    /// This is recomputed on every read, so it turns false either after the third guess or as soon
    /// as a correct guess sets completed.
    /// </summary>
    public bool game => trys < 3 && !completed;
    private int num;
    private int trys;
    private Random rand = new();
    public bool completed;

    public guess_game()
    {
        Console.WriteLine("Welcome too guess the number! " +
            "Your job is to take 3 trys to try to guess " +
            "the correct number from 1 to 10. Good luck!");
        // The upper bound of Random.Next is exclusive, so num ranges from 1 to 10.
        num = rand.Next(1, 11);
    }

    public bool guess(int number)
    {
        // The try is counted before the comparison, so a correct third guess still counts as a
        // try, but completed records the win.
        trys += 1;

        if (number < num)
        {
            Console.WriteLine("number is too low");
            return false;
        }
        else if (number > num)
        {
            Console.WriteLine("number is too hi");
            return false;
        }
        else
        {
            Console.WriteLine("That is the right number! Good work!");
            completed = true;
            return true;

        }
    }
    public int get_num()
    {
        Console.WriteLine("Please enter a number");
        // A line that does not parse calls get_num again without touching trys, so bad input never
        // uses up a guess.
        if (!int.TryParse(Console.ReadLine(), out int num))
        {
            Console.WriteLine("That is not a number! Please enter number");
            return get_num();
        }
        return num;
    }
}

class typing_reaction
{
    public bool game => fails < 5;
    private int fails;
    /// <summary>
    /// Counts correct letters and also sets both the time limit and the pause after each correct
    /// answer.
    /// </summary>
    public int total;
    private Random rand = new();
    private Task<string?>? input_task;
    public typing_reaction()
    {
        Console.WriteLine("Welcome to the typing game! " +
            "Your task today is to type the corrisponding letter " +
            "before the time ends. type the key characters to make" +
            "sure you have the correct letters! You will get" +
            "5 chances but you will get faster each guess!");
        Thread.Sleep(3000);
    }

    public int generate()
    {
        Console.Clear();
        // Codes 97 to 122 are the lowercase letters a to z, so typing an uppercase letter never
        // matches.
        int number = rand.Next(97, 123);
        Console.WriteLine((char)number);
        return number;
    }

    public char get_letter()
    {
        // ReadLine runs on its own task so the wait can time out; after a timeout that read is kept
        // and waited on for the next letter.
        input_task ??= Task.Run(() => Console.ReadLine());
        // The limit drops 100 ms per correct answer: 1000 ms at zero correct, 500 ms at five.
        // A line that is not exactly one character gives default, so it counts as a fail.
        if (input_task.Wait(1000 - (100 * total)) && input_task.Result is string line)
        {
            input_task = null;
            return char.TryParse(line, out char letter) ? letter : default;
        }
        Console.WriteLine("You ran out of time. Moving to the next character");
        return default;
    }

    public bool valadate(int output, char input)
    {
        if ((char)output != input)
        {
            Console.WriteLine("That is incorrect");
            fails += 1;
            return false;
        }
        total += 1;
        Console.WriteLine("Correct! You are going faster!");
        // The pause shrinks by 50 ms for each correct letter, for example 450 ms after the first
        // one and 250 ms after the fifth.
        Thread.Sleep(500 - (50 * total));
        return true;
    }
}

class math_game
{
    public bool game => fails < 5;
    private int fails;
    private int total;
    private Random rand = new();

    public math_game()
    {
        Console.WriteLine("Welcome to the math game! You will praforme basic adition until you miss 5 problems. go!");
    }

    public int generate_problem()
    {
        // Each operand is 0 to 19, so the sum lies between 0 and 38.
        int a = rand.Next(20);
        int b = rand.Next(20);
        Console.WriteLine($"{a} + {b}");
        return a + b;
    }

    public int get_num()
    {
        Console.WriteLine("enter your answer");
        if (!int.TryParse(Console.ReadLine(), out int response))
        {
            Console.WriteLine("That is not a number!");
        }
        // When parsing fails, response is left at 0 and that 0 is returned as the answer. It is
        // correct only when both operands are 0.
        return response;
    }
    public bool valadate(int output, int input)
    {
        if (output != input)
        {
            Console.WriteLine("That is incorrect");
            fails += 1;
            return false;
        }

        Console.WriteLine("Correct! Nice job!");
        return true;
    }
}

class rps_game
{
    private Random rand = new();
    public bool complete = false;

    public rps_game()
    {
        Console.WriteLine("Welcome to rock paper sizzers. You will play vs computer controled player.");
    }



    public int get_input()
    {
        Console.WriteLine("Enter 1 for rock, 2 for paper, 3 for sizzers");
        if (!int.TryParse(Console.ReadLine(), out int response))
        {
            Console.WriteLine("That is not a number!");
            return get_input();
        }
        else if (response == 1)
        {
            Console.WriteLine("You selected rock");
            return response;
        }
        else if (response == 2)
        {
            Console.WriteLine("You selected paper");
            return response;
        }
        else if (response == 3)
        {
            Console.WriteLine("You selected sizzers");
            return response;
        }
        Console.WriteLine("That is a invalid number.");
        return get_input();
    }

    public int get_computer_choice()
    {
        // Gives 1, 2 or 3, the same codes get_input accepts.
        int computer = rand.Next(1,4);
        if (computer == 1) Console.WriteLine("Computer chooses rock");
        else if (computer == 2) Console.WriteLine("Computer chooses paper");
        else if (computer == 3) Console.WriteLine("Computer chooses sizzers");
        return computer;
    }

    public void get_winner(int input, int output)
    {
        if (input == output) Console.WriteLine("Its a tie!");
        else if ((input == 1 && output == 3) || 
            (input == 2 && output == 1) ||
            (input == 3 && output == 2)) Console.WriteLine("You winn!");
        else Console.WriteLine("Computer wins!");
        complete = true;
    }
}

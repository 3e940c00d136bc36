/*
 * Asks for a game number and hands off to game_runner, whose runner methods each build one game
 * object and repeat its steps until the game's own state ends the loop. Every loop passes the
 * result of a prompting or generating call into a checking call, and C# evaluates arguments left
 * to right. So the question is shown before the answer is read.
 */
using console_games.games;

namespace console_games;

class Program
{
    static void Main()
    {
        Console.WriteLine("Welcome to console games! " +
            "This is a program that contains multable games " +
            "that can be played in the consle");
        Console.WriteLine("Please select a game to play. games. 1. guess the number. " +
            "2. Typing reaction. 3. Math game. 4. rock paper sizzers.");

        // Input that is not a whole number leaves choice at 0, and any number other than 1 to 4
        // falls through every branch, so the program ends without running a game.
        int.TryParse(Console.ReadLine(), out int choice);

        if (choice == 1) game_runner.run_guess_game();
        else if (choice == 2) game_runner.run_typing_game();
        else if (choice == 3) game_runner.run_math_game();
        else if (choice == 4) game_runner.run_rps();

    }
}

static class game_runner
{
    public static void run_guess_game()
    {
        guess_game game = new();
        while (game.game) game.guess(game.get_num());
        // completed separates the two ways the loop can stop, so the loss message appears only
        // when the three tries ran out.
        if (!game.game && !game.completed) Console.WriteLine("You are out of trys, you lost!");
    }

    public static void run_typing_game()
    {
        typing_reaction reaction = new();
        while (reaction.game) reaction.valadate(reaction.generate(), reaction.get_letter());
        if (!reaction.game) Console.WriteLine($"You faild 5 times you lost! You got {reaction.total} correct.");
    }

    public static void run_math_game()
    {
        math_game game = new();
        while (game.game) game.valadate(game.generate_problem(), game.get_num());
        if (!game.game) Console.WriteLine($"You are out of trys, you lost!");
    }


    public static void run_rps()
    {
        rps_game game = new();
        while (!game.complete) game.get_winner(game.get_input(), game.get_computer_choice());
    }
}

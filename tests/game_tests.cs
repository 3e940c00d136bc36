using System.Collections.Concurrent;
using console_games;
using console_games.games;
using Xunit;

// Console is one global, so no two tests may use it at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace console_games.tests;

// Answers each read from what the game has written so far; null ends the input.
class game_player(StringWriter output, Func<string[], string?> answer) : TextReader
{
    public override string? ReadLine() => answer(game_tests.lines(output));
}

// Gives each line once and blocks while it has none, as a console does.
class waiting_reader(BlockingCollection<string> lines) : TextReader
{
    public override string? ReadLine() => lines.Take();
}

public class game_tests
{
    static string[] play(Func<StringWriter, TextReader> input, Action game)
    {
        StringWriter output = new();
        Console.SetOut(output);
        Console.SetIn(input(output));
        game();
        return lines(output);
    }

    // What the game has written, a line each, without blank lines.
    internal static string[] lines(StringWriter output) => output.ToString().Split('\n', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);

    static string[] play(string input, Action game) => play(_ => new StringReader(input), game);

    [Fact]
    public void menu_hands_each_choice_to_its_game()
    {
        string[] inputs = ["1\n5\n5\n5\n", "2\n", "3\n", "4\n1\n"];
        string[] welcomes = ["Welcome too guess", "Welcome to the typing game!", "Welcome to the math game!", "Welcome to rock paper sizzers."];
        Action main = () => typeof(game_runner).Assembly.EntryPoint!.Invoke(null, null);
        for (int i = 0; i < 4; i++)
        {
            string[] output = play(inputs[i], main);
            Assert.StartsWith("Welcome to console games!", output[0]);
            Assert.StartsWith(welcomes[i], output[2]);
        }
        // A choice that is not a number ends the program like any other choice outside 1 to 4.
        Assert.Equal(2, play("abc\n", main).Length);
    }

    [Fact]
    public void guess_game_asks_again_on_bad_input_and_ends()
    {
        string[] output = play("x\n4\n4\n4\n", game_runner.run_guess_game);
        Assert.Equal("That is not a number! Please enter number", output[2]);
        Assert.Contains(output[^1], new[] { "That is the right number! Good work!", "You are out of trys, you lost!" });
    }

    [Fact]
    public void guess_gives_three_trys_and_ends_on_the_right_number()
    {
        bool won_on_third = false, lost = false;
        while (!(won_on_third && lost))
        {
            List<bool> results = new();
            play("", () =>
            {
                guess_game game = new();
                for (int i = 1; game.game; i++) results.Add(game.guess(i));
                Assert.Equal(game.completed, results[^1]);
            });
            Assert.Equal(results[^1] ? results.IndexOf(true) + 1 : 3, results.Count);
            won_on_third |= results[^1] && results.Count == 3;
            lost |= !results[^1];
        }
    }

    [Fact]
    public void typing_game_counts_correct_letters_until_five_fails()
    {
        // Types the shown letter, then a wrong one, the shown one again, an empty line, then ends the input.
        int reads = 0;
        string[] output = play(o => new game_player(o, lines => reads++ switch { 0 or 2 => lines[^1], 1 => "A", 3 => "", _ => null }), game_runner.run_typing_game);
        Assert.Equal(2, output.Count(l => l == "Correct! You are going faster!"));
        Assert.Equal(5, output.Count(l => l == "That is incorrect"));
        Assert.Equal("You faild 5 times you lost! You got 2 correct.", output[^1]);
    }

    [Fact]
    public void typing_answer_after_a_timeout_is_not_lost()
    {
        BlockingCollection<string> lines = new();
        char[] letters = [];
        string[] output = play(_ => new waiting_reader(lines), () =>
        {
            typing_reaction reaction = new();
            char timed_out = reaction.get_letter();
            lines.Add("q");
            letters = [timed_out, reaction.get_letter()];
        });
        Assert.Equal(['\0', 'q'], letters);
        Assert.Equal("You ran out of time. Moving to the next character", output[^1]);
    }

    [Fact]
    public void math_game_runs_until_five_misses()
    {
        // Answers the first sum right and every later one wrong.
        int reads = 0;
        string[] output = play(o => new game_player(o, lines => reads++ == 0 ? lines[^2].Split(" + ").Sum(int.Parse).ToString() : "-1"), game_runner.run_math_game);
        Assert.Single(output, "Correct! Nice job!");
        Assert.Equal(5, output.Count(l => l == "That is incorrect"));
        Assert.Equal("You are out of trys, you lost!", output[^1]);
    }

    [Fact]
    public void rps_asks_again_on_bad_input_and_plays_one_round()
    {
        string[] output = play("x\n9\n2\n", game_runner.run_rps);
        Assert.Equal(["That is not a number!", "That is a invalid number.", "You selected paper"], new[] { output[2], output[4], output[6] });
        Assert.Contains(output[^1], new[] { "Its a tie!", "You winn!", "Computer wins!" });
    }

    [Fact]
    public void rps_winner_rules()
    {
        // Rows are the player's pick, columns the computer's: 1 rock, 2 paper, 3 scissors.
        string[] expected = ["Its a tie!", "Computer wins!", "You winn!", "You winn!", "Its a tie!", "Computer wins!", "Computer wins!", "You winn!", "Its a tie!"];
        for (int i = 0; i < 9; i++) Assert.Equal(expected[i], play("", () => new rps_game().get_winner(i / 3 + 1, i % 3 + 1))[^1]);
    }
}

/*
 * Tests run the console program by loading its assembly, invoking its entry point with scripted
 * input lines, and then checking the printed paths and the folders and files created under the
 * test base directory. Each test adds a GUID to its base name so that folders left by earlier runs
 * do not collide. Run replaces the global Console input and output, so tests that run in parallel
 * would interfere.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace create_dir_big.Tests
{
    public class ProgramTests
    {
        // Runs the program's own Main with the given typed lines and returns what it printed.
        static string Run(params string[] lines)
        {
            var output = new StringWriter();
            // The trailing newline makes sure the last scripted answer is read as a complete line.
            Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
            Console.SetOut(output);
            Assembly.Load("create_dir_big").EntryPoint.Invoke(null, new object[] { new string[0] });
            return output.ToString();
        }

        [Fact]
        public void Builds_nested_tree_with_a_file_in_each_deepest_folder()
        {
            string name = "job" + Guid.NewGuid().ToString("N");
            // The script asks for two levels with two folders each, answers "+" to request a file,
            // and names it "note".
            string output = Run("2", "2", name, "+", "note");

            foreach (string top in new[] { "1", "2" })
                foreach (string child in new[] { "1", "2" })
                {
                    // Each folder name is the base name plus a 1-based index, nested one level per
                    // depth, for example name1 inside name2.
                    string deepest = Path.Combine(AppContext.BaseDirectory, name + top, name + child);
                    Assert.Contains(deepest + Environment.NewLine, output);
                    Assert.Equal("ебать тебя в жопу", File.ReadAllText(Path.Combine(deepest, "note.txt")));
                }
            Assert.Equal(2, Directory.GetDirectories(Path.Combine(AppContext.BaseDirectory, name + "1")).Length);
        }

        [Fact]
        public void Asks_again_on_bad_answers_and_makes_no_file_after_minus()
        {
            string name = "checks" + Guid.NewGuid().ToString("N");
            // Invalid answers ("abc", "0", an empty line, "x") are each followed by a valid one,
            // so the program must ask again rather than stop.
            string output = Run("abc", "1", "0", "1", "", name, "x", "-");

            // Splitting on the message and subtracting one counts how often it occurs.
            Assert.Equal(2, output.Split("Введённое число не распознанною").Length - 1);
            Assert.Contains("введена плохая знаковая последовательность", output);
            Assert.Contains("введённые символы не распознанны", output);
            Assert.DoesNotContain("введите название для текстового файла", output);
            string deepest = Path.Combine(AppContext.BaseDirectory, name + "1");
            Assert.Contains(deepest + Environment.NewLine, output);
            Assert.True(Directory.Exists(deepest));
            // After "-", the single deepest folder must exist and contain nothing.
            Assert.Empty(Directory.GetFileSystemEntries(deepest));
        }
    }
}

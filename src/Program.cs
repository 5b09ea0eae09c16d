/*
 * Asks the console for a branching count, a depth, a folder name and whether to add a text file,
 * re-prompting until each answer passes its checks, then builds a full tree of nested folders
 * under the program's base directory. Paths are worked out level by level in a two-dimensional
 * array, each level derived from the one above. Only the deepest row is passed to directory
 * creation, which also creates every folder above it. When files are requested, a fixed text is
 * appended to a file of the chosen name in each deepest folder.
 */
using System;
using System.IO;

namespace create_dir_big
{
    class Program
    {
        /// <summary>
        /// Creates every missing folder along the path in one call and does nothing for folders
        /// that already exist, so passing only leaf paths builds the whole tree.
        /// </summary>
        static void cr_dir(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Appends the fixed text, creating the file if it is absent, so running again on the same
        /// tree adds the text a second time.
        /// </summary>
        static void file(string path)
        {
            File.AppendAllText(path, "ебать тебя в жопу", System.Text.Encoding.Default);
        }

        static string str_plus(string a, string b)
        {
            return a + b;
        }

        /// <summary>
        /// Maps a zero-based position within a level to a one-based sibling number that repeats
        /// every amount entries; with amount 3, j = 0..5 gives 1, 2, 3, 1, 2, 3.
        /// </summary>
        static int sibling_number(int j, int amount)
        {
            return j % amount + 1;
        }

        static void Main(string[] args)
        {
            bool error;                                                             // просто булевое хранилище ошибок. учитывайте это
            int s1, s2;
            string parent_dir = AppDomain.CurrentDomain.BaseDirectory;

            Console.WriteLine("данная программа предназначена для автоматической генерации вложенных каталогов\n");

            Console.WriteLine("введите количество файлов в дирректории");
            do
            {
                error = false;
                error = !Int32.TryParse(Console.ReadLine(), out s1);
                // A failed parse leaves s1 at zero, so this check also catches it; zero and
                // negative counts are refused.
                if (s1 <= 0) error = true;
                if (error) Console.WriteLine("Введённое число не распознанною Попробуйте ещё раз.");
            }
            while (error);

            Console.WriteLine("введите количество уровней иерархии папок");
            do
            {
                error = false;
                error = !Int32.TryParse(Console.ReadLine(), out s2);
                if (s2 <= 0) error = true;
                // The tree's s1^s2 deepest folders must fit in an int, as the path array is sized
                // to that.
                if (Math.Pow(s1, s2) > int.MaxValue) error = true;
                if (error) Console.WriteLine("Введённое число не распознанною Попробуйте ещё раз.");
            }
            while (error);

            Console.WriteLine("\nвведите типовое имя для папок");
            string typic_name;
            string root;
            do
            {
                error = false;
                typic_name = Console.ReadLine();
                if (String.IsNullOrEmpty(typic_name)) error = true;
                // The first top-level folder is created here as a trial, so a name that the path
                // API rejects raises ArgumentException and triggers a re-prompt; other exceptions
                // are not caught and end the program.
                root = parent_dir + typic_name + '1';
                try
                {
                    if (!error) Directory.CreateDirectory(root);
                }
                catch (ArgumentException)
                {
                    error = true;
                }

                if (error) Console.WriteLine("введена плохая знаковая последовательность. Попробуйте ещё раз.");
            }
            while (error);

            Console.WriteLine("введите\n+\nесли вы хотите создать текстовый файл в конце каждой дирректории\nиначе\n-");
            bool error_flag = true;
            bool mk_files = true;
            string ch;
            do
            {
                error_flag = true;
                ch = Console.ReadLine();
                if (ch == "+")
                {
                    error_flag = false;
                    mk_files = true;
                }
                if (ch == "-")
                {
                    error_flag = false;
                    mk_files = false;
                }
                if (error_flag) Console.WriteLine("введённые символы не распознанны. введие либо + либо -");
            }
            while (error_flag);

            string file_name = "null.txt";

            if (mk_files)
            {
                Console.WriteLine("введите название для текстового файла");
                do
                {
                    error = false;
                    file_name = Console.ReadLine();
                    file_name += ".txt";
                    try
                    {
                        // Writing an empty file tests the name; the relative path resolves against
                        // the current directory, so this trial file stays there.
                        File.AppendAllText(file_name, "", System.Text.Encoding.Default);
                    }
                    catch (ArgumentException)
                    {
                        error = true;
                    }
                    if (error) Console.WriteLine("введена плохая знаковая последовательность. Попробуйте ещё раз.");
                }
                while (error);
            }
            // The prefix lets the name be joined straight onto a leaf folder path by str_plus
            // below.
            file_name = "//" + file_name;
            int total = (int)Math.Pow(s1, s2);
            // Row i holds level i + 1 and the width fits the deepest level, so shallower rows use
            // only their first s1^(i+1) cells.
            string[,] path = new string[s2, total];

            for (int i = 0; i < s2; i++)                    // формирование всех возможных путей дирректорий
            {
                total = (int)Math.Pow(s1, i + 1);
                Console.WriteLine(total);
                for (int j = 0; j < total; j++)
                {
                    if (i == 0)
                    {
                        // Top-level names are numbered from 1, matching the name1 folder already
                        // created during the name prompt.
                        path[i, j] = parent_dir + typic_name + (j + 1);
                    }
                    else
                    {
                        // Each parent has s1 children in a row, so child j belongs to parent j /
                        // s1. With s1 = 3, j = 4 gives parent 1 (the second folder).
                        // For s1 = 3, j = 4 this builds "<parent 1>/name2" (the system's separator),
                        // because sibling_number gives 4 % 3 + 1 = 2.
                        path[i, j] = path[i - 1, j / s1] + Path.DirectorySeparatorChar + typic_name + sibling_number(j, s1);
                    }
                }
            }

            // Only the deepest row is created; with s1 = 2 and s2 = 2 that is name1/name1,
            // name1/name2, name2/name1 and name2/name2, four folders, with their parents created
            // along the way.
            total = (int)Math.Pow(s1, s2);
            for (int i = 0; i < total; i++)
            {
                Console.WriteLine(path[s2 - 1, i]);
                cr_dir(path[s2 - 1, i]);
                if (mk_files) file(str_plus(path[s2 - 1, i], file_name));
            }
            Console.WriteLine("---------------------------\nпрограмма закончила свою работу");
            // Waits for Enter so the console window stays open for reading the results.
            Console.ReadLine();
        }
    }
}

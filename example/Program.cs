/*
 * Command-line example: takes a file path and a word, optionally saves the remaining arguments as
 * the file's lines, then reloads the file and prints each line with whether it contains the word.
 * Saving runs first, so any lines given are what gets read back.
 */
using System;
using UApplication.General;

namespace UApplication.Example
{
    /// <summary>
    /// ライブラリの使用例
    /// 行を指定するとファイルに保存し、ファイルから読み込んだ各行に単語が含まれているか表示する
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- FILE WORD [LINE ...]");
                return 1;
            }
            string file = args[0];
            string word = args[1];

            // 行が指定された場合はリストに追加してファイルに保存
            if (args.Length > 2)
            {
                UStringList saveList = new UStringList();
                for (int i = 2; i < args.Length; i++)
                {
                    saveList.Add(args[i]);
                }
                saveList.Save(file);
            }

            // ファイルから読み込んで各行を調べる
            UStringList loadList = new UStringList();
            // Load returns false for a missing or unreadable file, and the program then exits with
            // code 1, the same as for bad usage.
            if (loadList.Load(file) == false)
            {
                Console.WriteLine(file + " can't be read");
                return 1;
            }
            for (int i = 0; i < loadList.Count; i++)
            {
                Console.WriteLine(loadList[i] + ": " + UCtrlString.HasString(loadList[i], word));
            }
            return 0;
        }
    }
}

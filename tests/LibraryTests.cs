/*
 * xUnit tests for the general library: substring search, the in-memory and file behaviour of
 * UStringList, and UFile text and character I/O, encodings, creation, copying and deletion. Each
 * test gets its own temporary folder from the field initializer, because xUnit builds a new class
 * instance per test and calls Dispose afterwards, which removes it; PathOf places every test file
 * inside that folder.
 */
using System;
using System.IO;
using System.Text;
using UApplication.General;
using Xunit;

namespace UApplication.General.Tests
{
    /// <summary>
    /// ライブラリの各機能のテスト　※テストごとに専用の一時フォルダを使用
    /// </summary>
    public class LibraryTests : IDisposable
    {
        /// <summary>
        /// 一時フォルダ
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("ugeneral").FullName;

        public void Dispose()
        {
            // Recursive delete, because the tests leave files in the folder.
            Directory.Delete(dir, true);
        }

        string PathOf(string name)
        {
            return Path.Combine(dir, name);
        }

        [Fact]
        public void HasStringFindsWordInText()
        {
            Assert.True(UCtrlString.HasString("banana", "an"));
            Assert.False(UCtrlString.HasString("cherry", "an"));
            // An empty search word counts as not found.
            Assert.False(UCtrlString.HasString("banana", ""));
        }

        [Fact]
        public void StringListKeepsItsLinesInMemory()
        {
            UStringList list = new UStringList();
            list.Add("a");
            list.Add("c");
            list.Insert(1, "b");
            Assert.Equal(3, list.Count);
            Assert.Equal("b", list[1]);
            list[2] = "z";
            Assert.Equal("z", list[2]);

            list.Delete(0);
            // The list is b, z at this point, so index 2 is out of range; Count staying 2 shows
            // such a delete is ignored rather than throwing.
            list.Delete(2);
            Assert.Equal(2, list.Count);
            Assert.Equal("b", list[0]);

            list.Clear();
            Assert.Equal(0, list.Count);
        }

        [Fact]
        public void StringListSavesAndLoadsFile()
        {
            string file = PathOf("list.txt");
            UStringList longer = new UStringList();
            longer.Add("old1");
            longer.Add("old2");
            longer.Add("old3");
            longer.Save(file);

            UStringList list = new UStringList();
            list.Add("apple");
            list.Add("banana");
            // Overwrites a file that held three lines; loading back only apple and banana shows
            // Save truncates instead of leaving old3 behind.
            list.Save(file);

            UStringList loaded = new UStringList();
            Assert.True(loaded.Load(file));
            Assert.Equal(new object[] { "apple", "banana" }, loaded.MyList.ToArray());

            // A failed load returns false and also empties a list that held two lines.
            Assert.False(loaded.Load(PathOf("missing.txt")));
            Assert.Equal(0, loaded.Count);
        }

        [Fact]
        public void WriteTextAndReadTextFollowModeAndEncoding()
        {
            string file = PathOf("text.txt");
            new UFile(file, UFile.SaveMode.CREATE).WriteText(new string[] { "one", "two" });
            new UFile(file, UFile.SaveMode.APPEND).WriteText(new string[] { "three" });
            byte[] bytes = File.ReadAllBytes(file);
            // The default encoding starts the file with FF FE, the UTF-16 little-endian byte order
            // mark.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, new byte[] { bytes[0], bytes[1] });

            string[] data;
            // The mode matters only for writing, so CREATE does not stop an existing file being
            // read.
            Assert.True(new UFile(file, UFile.SaveMode.CREATE).ReadText(out data));
            Assert.Equal(new string[] { "one", "two", "three" }, data);

            new UFile(file, UFile.SaveMode.CREATE).WriteText(new string[] { "new" });
            new UFile(file, UFile.SaveMode.CREATE).ReadText(out data);
            Assert.Equal(new string[] { "new" }, data);

            // false selects UTF-8 without a byte order mark, as the exact bytes checked below
            // show.
            new UFile(file, UFile.SaveMode.CREATE, false).WriteText(new string[] { "é" });
            Assert.Equal(Encoding.UTF8.GetBytes("é" + Environment.NewLine), File.ReadAllBytes(file));
            new UFile(file, UFile.SaveMode.CREATE, false).ReadText(out data);
            Assert.Equal(new string[] { "é" }, data);

            Encoding latin1 = Encoding.Latin1;
            new UFile(file, UFile.SaveMode.CREATE, latin1).WriteText(new string[] { "é" });
            Assert.Equal(latin1.GetBytes("é" + Environment.NewLine), File.ReadAllBytes(file));
            new UFile(file, UFile.SaveMode.CREATE, latin1).ReadText(out data);
            Assert.Equal(new string[] { "é" }, data);

            // A failed read returns false and sets the out array to null.
            Assert.False(new UFile(PathOf("missing.txt"), UFile.SaveMode.CREATE).ReadText(out data));
            Assert.Null(data);
        }

        [Fact]
        public void WriteAndReadCharacterBlock()
        {
            UFile uFile = new UFile(PathOf("chars.txt"), UFile.SaveMode.CREATE);
            // The count limits the write to the first four characters, and reading the same count
            // returns them as a char array inside an object.
            uFile.Write("hello".ToCharArray(), 4);
            object obj;
            Assert.True(uFile.Read(out obj, 4));
            Assert.Equal("hell".ToCharArray(), (char[])obj);

            Assert.False(new UFile(PathOf("missing.txt"), UFile.SaveMode.CREATE).Read(out obj, 4));
            Assert.Null(obj);
        }

        [Fact]
        public void CreateCopyAndClearTextHandleFiles()
        {
            string source = PathOf("source.txt");
            string copy = PathOf("copy.txt");
            UFile uFile = new UFile(source, UFile.SaveMode.CREATE);
            // Create leaves an empty file of zero bytes.
            uFile.Create();
            Assert.Equal(0, new FileInfo(source).Length);

            uFile.WriteText(new string[] { "content" });
            uFile.Copy(source, copy, false);
            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(copy));

            // ClearText deletes the file rather than only emptying it.
            uFile.ClearText();
            Assert.False(File.Exists(source));
        }
    }
}

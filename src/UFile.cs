/*
 * Wraps one file path with a write mode and an encoding fixed at construction, and reads or writes
 * it either as a raw char buffer (Write/Read) or as lines of text (WriteText/ReadText). Every
 * operation opens its own StreamWriter or StreamReader on FileName, does one pass and closes it,
 * so no stream stays open between calls. ClearText and Create delete or empty the file, while Copy
 * works only on the paths passed to it.
 */
using System.Text;
using System.IO;

namespace UApplication.General
{
    /// <summary>
    /// ファイルの管理を行うクラス
    /// </summary>
    public class UFile
    {
        /// <summary>
        /// ファイル名
        /// </summary>
        string FileName;
        /// <summary>
        /// ファイル保存モード
        /// </summary>
        bool Mode;

        /// <summary>
        /// 文字コードタイプ
        /// </summary>
        Encoding myEncoding;

        /// <summary>
        /// 文字コード使用の有無
        /// </summary>
        bool useEncoding;

        /// <summary>
        /// ファイルモード[作成・追記]
        /// </summary>
        public enum SaveMode
        {
            CREATE = 0,
            APPEND,
        }

        /// <summary>
        /// コンストラクタ　※デフォルト
        /// </summary>
        /// <param name="name">ファイル名</param>
        /// <param name="mode">ファイルモード</param>
        public UFile(string name, SaveMode mode)
        {
            FileName = name;

            // Mode holds the StreamWriter append flag: CREATE maps to false (replace contents),
            // APPEND to true (add to the end).
            if (mode == SaveMode.CREATE)
            {
                Mode = false;
            }
            else
            {
                Mode = true;
            }

            // "utf-16" is little-endian UTF-16; StreamWriter writes its byte-order mark when
            // writing starts at the beginning of the file.
            myEncoding = Encoding.GetEncoding("utf-16");
            useEncoding = true;
        }

        /// <summary>
        /// オーバーロード
        /// コンストラクタ　※文字コードをデフォルトに指定
        /// </summary>
        /// <param name="name">ファイル名</param>
        /// <param name="mode">ファイルモード</param>
        /// <param name="use_encoding">文字コードの有無[false:文字コードで保存しない]</param>
        public UFile(string name, SaveMode mode, bool use_encoding)
        {
            FileName = name;

            if (mode == SaveMode.CREATE)
            {
                Mode = false;
            }
            else
            {
                Mode = true;
            }

            myEncoding = Encoding.GetEncoding("utf-16");
            // When false, the streams use their own defaults: UTF-8 without a byte-order mark for
            // writing, and for reading, BOM detection falling back to UTF-8.
            useEncoding = use_encoding;
        }

        /// <summary>
        /// オーバーロード
        /// コンストラクタ　※使用文字コードを指定
        /// </summary>
        /// <param name="name">ファイル名</param>
        /// <param name="mode">ファイルモード</param>
        /// <param name="encoding">使用文字コード</param>
        public UFile(string name, SaveMode mode, Encoding encoding)
        {
            FileName = name;

            if (mode == SaveMode.CREATE)
            {
                Mode = false; 
            }
            else
            {
                Mode = true;
            }

            myEncoding = encoding;
            useEncoding = true;
        }

        /// <summary>
        /// 指定データをファイルに書き込む
        /// <param name="obj_data">書き込むデータ</param>
        /// <param name="size">データのサイズ</param>
        /// </summary>
        public void Write(object obj_data, int size)
        {
            // obj_data must be a char[]; anything else throws InvalidCastException.
            char[] write_data = (char[])obj_data;

            StreamWriter sw;
            if (useEncoding)
            {
                sw = new StreamWriter(FileName, Mode, myEncoding);
            }
            else
            {
                sw = new StreamWriter(FileName, Mode);
            }
            // Writes the first size characters plus a line terminator, so size 3 on "abcde" writes
            // "abc" and a newline; a size beyond the array length throws.
            sw.WriteLine(write_data, 0, size);
            sw.Close();
        }

        /// <summary>
        /// ファイルのデータを読み込む
        /// <param name="obj_data">読み込めなかった場合はnullを返す</param>
        /// <param name="size">読み込むデータのサイズ</param>
        /// </summary>
        public bool Read(out object obj_data, int size)
        {
            char[] read_data = null;
            obj_data = null;

            if (File.Exists(FileName) == false)
            {
                return false;
            }

            StreamReader sr;
            if (useEncoding)
            {
                sr = new StreamReader(FileName, myEncoding);
            }
            else
            {
                sr = new StreamReader(FileName);
            }

            read_data = new char[size];
            // A file shorter than size fills only part of the buffer; the count read is not kept,
            // so the remaining elements stay '\0'.
            sr.Read(read_data, 0, size);
            sr.Close();
            obj_data = read_data;
            return true;

        }

        /// <summary>
        /// テキストとしてファイルにデータを書き込む
        /// <param name="data">テキストデータ</param>
        /// </summary>
        public void WriteText(string[] data)
        {
            StreamWriter sw;
            if (useEncoding)
            {
                sw = new StreamWriter(FileName, Mode, myEncoding);
            }
            else
            {
                sw = new StreamWriter(FileName, Mode);
            }

            // Each element becomes one line; in APPEND mode the lines go after the existing
            // content.
            foreach (string tmp in data)
            {
                sw.WriteLine(tmp);
            }
            sw.Close();
        }

        /// <summary>
        /// テキストとしてファイルのデータを読み込む
        /// <param name="data">読み込んだテキストデータ, 読み込めなかった場合はnullを返す</param>
        /// </summary>
        public bool ReadText(out string[] data)
        {
            int index = 0;
            int num_of_lines = 0;
            if (File.Exists(FileName) == false)
            {
                data = null;
                return false;
            }

            string line;
            StreamReader sr;
            if (useEncoding)
            {
                sr = new StreamReader(FileName, myEncoding);
            }
            else
            {
                sr = new StreamReader(FileName);
            }

            // The first pass only counts lines so the array can be sized exactly; a final line
            // terminator adds no extra empty line, so "a\nb\n" gives 2.
            while (sr.ReadLine() != null)
            {
                num_of_lines++;
            }

            data = new string[num_of_lines];
            sr.Close();

            // Reopened for the second pass, since the first reader is already at end of file.
            if (useEncoding)
            {
                sr = new StreamReader(FileName, myEncoding);
            }
            else
            {
                sr = new StreamReader(FileName);
            }

            while ((line = sr.ReadLine()) != null)
            {
                data[index++] = line;
            }

            sr.Close();

            return true;
        }

        /// <summary>
        /// テキストファイルを削除する
        /// </summary>
        public void ClearText()
        {
            // Does not throw when the file is missing, only when its directory is.
            File.Delete(this.FileName);
        }

        /// <summary>
        /// ファイルをコピーする
        /// </summary>
        public void Copy(string sourceFileName, string destFileName, bool overwrite)
        {
            // Ignores FileName and the encoding settings; with overwrite false an existing
            // destination throws IOException.
            File.Copy(sourceFileName, destFileName, overwrite);
        }

        /// <summary>
        /// テキストファイルを作成する
        /// </summary>
        public void Create()
        {
            // Creates the file or truncates it to zero bytes, writing no byte-order mark; the
            // stream is closed at once so later calls can open the file.
            FileStream fs = File.Create(FileName);
            fs.Close();
        }
    }
}

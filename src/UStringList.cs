/*
 * Keeps an ordered list of strings in an ArrayList and persists it through UFile as one line per
 * entry, overwriting on Save and rebuilding on Load with UFile's default UTF-16 encoding. Save and
 * Load each create their own UFile from the given name, so the list holds no file state between
 * calls.
 */
using System;
using System.Collections;

namespace UApplication.General
{
    /// <summary>
    /// 文字リストを管理するクラス
    /// </summary>
    public class UStringList
    {
        /// <summary>
        /// 文字列を格納するバッファー
        /// </summary>
        ArrayList arrayList;

        /// <summary>
        /// リストの数
        /// </summary>
        public int Count
        {
            get
            {
                try
                {
                    return arrayList.Count;
                }
                catch
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// インデックスで文字列の要素を取得、設定
        /// </summary>
        public string this[int index]
        {
            get
            {
                // The cast throws InvalidCastException if a non-string item was added through
                // MyList; an out-of-range index throws ArgumentOutOfRangeException.
                return (string)arrayList[index];
            }
            set
            {
                arrayList[index] = value;
            }
        }

        /// <summary>
        /// 文字列が格納されているリスト
        /// </summary>
        public ArrayList MyList
        {
            get
            {
                // Returns the internal list itself, not a copy, so changes made through it show up
                // in this instance.
                return arrayList;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UStringList()
        {
            arrayList = new ArrayList();
        }

        /// <summary>
        /// 文字列を追加する
        /// </summary>
        public void Add(string data)
        {
            arrayList.Add(data);
        }

        /// <summary>
        /// 文字列を挿入する
        /// </summary>
        /// <param name="data">挿入する文字列</param>
        public void Insert(int index, string data)
        {
            arrayList.Insert(index, data);
        }

        /// <summary>
        /// 選択した文字列を削除
        /// </summary>
        /// <param name="index">選択する文字列のindex</param>
        public void Delete(int index)
        {
            // Indexes at or past Count are ignored; a negative index still reaches RemoveAt and
            // throws.
            if (index < arrayList.Count)
            {
                arrayList.RemoveAt(index);
            }
        }

        /// <summary>
        /// データを全削除
        /// </summary>
        public void Clear()
        {
            arrayList.Clear();
        }

        /// <summary>
        /// リスト情報をファイルに保存する
        /// </summary>
        /// <param name="name">ファイル名</param>
        public void Save(string name)
        {
            string[] data = new string[arrayList.Count];
            // CREATE mode makes WriteText overwrite any existing file, each element becoming one
            // line; a null element is written as an empty line.
            UFile uFile = new UFile(name, UFile.SaveMode.CREATE);
            int idx = 0;

            // ArrayListからstring[]にコピー
            foreach (string tmp in arrayList)
            {
                data[idx++] = tmp;
            }

            // インスタンスに渡して保存
            uFile.WriteText(data);

        }

        /// <summary>
        /// リスト情報をファイルから読み込み
        /// </summary>
        /// <param name="name">ファイル名</param>
        public bool Load(string name)
        {
            // The mode does not matter here because only ReadText is called; the UTF-16 default
            // has to match the encoding Save used.
            UFile uFile = new UFile(name, UFile.SaveMode.CREATE);
            // Cleared before reading, so a missing file leaves the list empty and Load returns
            // false.
            arrayList.Clear();

            // インスタンスで保存したリストを取得
            string[] data;
            if (uFile.ReadText(out data) == false)
            {
                return false;
            }

            // string[]からArrayListにコピー            
            foreach (string tmp in data)
            {
                if (tmp != null)
                {
                    arrayList.Add(tmp);
                }
            }
            return true;
        }
    }
}

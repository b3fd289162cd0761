using System;

namespace WindowsApplication1
{
    /// <summary>
    /// One study screen: a word and its correct definition.
    /// </summary>
    public class screen
    {
        private string cor_word;
        private string cor_def;

        public screen(string word, string defn)
        {
            cor_word = word;
            cor_def = defn;
        }
        public string getCorWord()
        {
            return cor_word;
        }
        public string getCorDef()
        {
            return cor_def;
        }
    }
}

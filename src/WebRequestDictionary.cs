/*
 * Extends a string-to-string dictionary with calls that never throw on a missing key: Set inserts
 * or overwrites, Get returns an empty string and GetInt returns -1 when the name is absent.
 */
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;

namespace SelsaVo
{
    public class WebRequestDictionary : Dictionary<string, string>
    {
        public WebRequestDictionary() : base()
        {
        }

        public void Set(string name, string value)
        {
            if(ContainsKey(name))
                this[name] = value;
            else
                Add(name, value);
        }

        public string Get(string name)
        {
            if(ContainsKey(name))
                return this[name];
            else
                return "";
        }

        /// <summary>
        /// A present value is parsed under the current culture, so text that is not an integer
        /// makes int.Parse throw.
        /// </summary>
        public int GetInt(string name)
        {
            if (ContainsKey(name))
                return int.Parse(this[name], CultureInfo.CurrentCulture);
            else
                return -1;
        }
    }


}

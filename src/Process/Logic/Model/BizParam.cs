/*
 * Keeps named string parameters in a private dictionary: SetParam adds or replaces a value, and
 * the read-only indexer reads it back.
 */
using System.Collections.Generic;

namespace SyleLor.Process.Logic.Model
{
    [System.Serializable]
    public class BizParam : Neusoft.FrameWork.Models.NeuObject, IBizParam
    {
        public string this[string key]
        {
            get
            {
                if (paramDic.ContainsKey(key))
                {
                    return paramDic[key];
                }
                else
                {
                    // A missing key gives an empty string instead of throwing, so an unset key
                    // reads the same as one set to empty.
                    return string.Empty;
                }
            }
        }

        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetParam(string key, string value)
        {
            // An existing key is overwritten, so a repeated key never reaches Add, which would
            // throw.
            if (paramDic.ContainsKey(key))
            {
                paramDic[key] = value;
            }
            else
            {
                paramDic.Add(key, value);
            }
        }

        private Dictionary<string, string> paramDic = new Dictionary<string, string>();
    }
}

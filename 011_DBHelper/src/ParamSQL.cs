/*
 * Pairs one SQL text with named parameter values; the SQLite helpers bind each key and value as a
 * command parameter.
 */
using System.Collections.Generic;

namespace DBHelper
{
    public class ParamSQL
    {
        public string sql;
        public Dictionary<string, object> values;

        public ParamSQL()
        {
            sql = "";
            values = new Dictionary<string, object>();
        }

        ~ParamSQL()
        {
            values = null;
        }
    }
}

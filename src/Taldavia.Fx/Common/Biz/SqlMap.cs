/*
 * Resolves a commandId to SQL text from the XML map files beside the executable. It loads all of
 * them once on first use and serves later lookups from memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Taldavia.Common.Biz
{
    /// <summary>
    /// 실행 폴더의 SqlMap/*.xml : &lt;sqlMap namespace="Map"&gt;&lt;select id="getX"&gt;SQL&lt;/select&gt;&lt;/sqlMap&gt; → "Map.getX"
    /// </summary>
    internal static class SqlMap
    {
        /// <summary>
        /// Every child element of a map root counts, whatever its element name, keyed as namespace
        /// + "." + id with the element text as SQL. A key repeated across files makes ToDictionary
        /// throw, and Lazy rethrows that same exception on each later lookup.
        /// </summary>
        private static readonly Lazy<Dictionary<string, string>> statements = new Lazy<Dictionary<string, string>>(() =>
            Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "SqlMap"), "*.xml")
                .Select(file => XDocument.Load(file).Root)
                .SelectMany(map => map.Elements().Select(st => new KeyValuePair<string, string>(
                    map.Attribute("namespace").Value + "." + st.Attribute("id").Value, st.Value)))
                .ToDictionary(st => st.Key, st => st.Value));

        public static string GetStatement(string commandId)
        {
            if(!statements.Value.TryGetValue(commandId, out string sql))
            {
                // The message names the commandId, so the failing row in CommonTrn can be
                // identified from the exception alone.
                throw new KeyNotFoundException("SqlMap 에 없는 commandId : " + commandId);
            }
            return sql;
        }
    }
}

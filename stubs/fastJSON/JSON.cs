// Stand-in for fastJSON's JSON class: serializing and pretty-printing hand on to Newtonsoft.Json.
using System.IO;
using Newtonsoft.Json;

namespace fastJSON
{
    public static class JSON
    {
        public static string ToJSON(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static string Beautify(string input)
        {
            // Copies token by token, so strings that look like dates stay as written.
            var reader = new JsonTextReader(new StringReader(input)) { DateParseHandling = DateParseHandling.None };
            var output = new StringWriter();
            new JsonTextWriter(output) { Formatting = Formatting.Indented }.WriteToken(reader);
            return output.ToString();
        }
    }
}

// The scenarios: StreamingAssets/scenario/<name>.bytes, each made from its script beside this maker
// (scenario/<name>.xml) by the game's own script decoder, AvgXmlDecoder, and saved through BinaryLoad.
using System.IO;
using AvgSystem;

namespace DataMaker
{
    static class Scenarios
    {
        public static void Make(string scenario)
        {
            Directory.CreateDirectory(scenario);
            foreach (var script in Directory.GetFiles(Path.Combine("Assets", "DataMaker", "scenario"), "*.xml"))
            {
                var decoder = new AvgXmlDecoder();
                var root = new avgViewControlRoot();
                // The decoder's own steps (getDecodeExec's), so that a script that does not parse stops the maker
                // instead of leaving a short file: execParsing answers null then.
                if (decoder.execParsing(root, string.Concat(decoder.setPreDecodeTxt(script)), script) == null)
                    throw new InvalidDataException("the script does not parse: " + script);
                BinaryLoad.SaveToBinaryFileZip(root, Path.Combine(scenario, Path.GetFileNameWithoutExtension(script) + ".bytes"));
            }
        }
    }
}

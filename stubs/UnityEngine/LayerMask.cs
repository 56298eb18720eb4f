// Stand-in for the Unity engine's LayerMask (UnityEngine): layer names from the project's TagManager.asset
// (embedded), index = place in its `layers:` list.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Reads the embedded TagManager.asset once; each '-' item after 'layers:' takes the next
    /// index, until another line.
    /// </summary>
    public struct LayerMask
    {
        static List<string> s_Layers;

        public static int NameToLayer(string layerName)
        {
            s_Layers ??= ReadLayers();
            return string.IsNullOrEmpty(layerName) ? -1 : s_Layers.IndexOf(layerName);
        }

        static List<string> ReadLayers()
        {
            using var reader = new StreamReader(typeof(LayerMask).Assembly.GetManifestResourceStream("TagManager.asset"));
            var layers = new List<string>();
            bool inLayers = false;
            foreach (string line in reader.ReadToEnd().Split('\n'))
            {
                string item = line.Trim();
                if (inLayers && item.StartsWith("-")) layers.Add(item.Substring(1).Trim());
                else if (inLayers) break;
                else inLayers = item == "layers:";
            }
            return layers;
        }
    }
}

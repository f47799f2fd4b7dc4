// Stand-in for the ADL archetype parser, which would outgrow its one caller
// (TemplateDefinition.ParseArchetype). It checks the ADL header and keeps the archetype's id.
using System;
using System.IO;

namespace MinoTia.Archetypes.Model
{
    /// <summary>
    /// An archetype read from an ADL file: the first non-blank line starts with "archetype", the
    /// next non-blank line is the archetype's id.
    /// </summary>
    public class Archetype
    {
        private string _archetypeId;

        public Archetype(string path)
        {
            string header = null;
            foreach (string line in File.ReadAllLines(path))
            {
                string text = line.Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                if (header == null)
                {
                    header = text;
                    if (!header.StartsWith("archetype"))
                    {
                        throw new FormatException("An ADL file starts with 'archetype', not [" + header + "].");
                    }
                }
                else
                {
                    _archetypeId = text;
                    return;
                }
            }
            throw new FormatException("The ADL file [" + path + "] holds no archetype id.");
        }

        public string ArchetypeId
        {
            get { return _archetypeId; }
        }
    }
}

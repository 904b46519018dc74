/*
 * Keeps a two-way mapping between names and CColor values: each name maps to exactly one color,
 * while a color may carry several names. Two dictionaries hold the two directions, and Set and the
 * Remove overloads update both together. Callers read through lookups, enumerators and sorted
 * copies. Four shared palettes are built once, when the class is first used: one from a grid of
 * RGB steps, and three from the framework's KnownColor values (all of them, only the non-system
 * opaque ones, and only the system ones).
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Node.Draw
{
    /**************************************************************************
     * Collection object for color and name pairs. Color entries can have
     * multiple names. This is a two-way dictionary.
     **************************************************************************/
    sealed class CColorCollection
    {
        //---------------------------------------------------------------------
        // Properties
        //---------------------------------------------------------------------

        private Dictionary<string, CColor> myNameToColorTable = new Dictionary<string, CColor>();
        /// <summary>
        /// Each color's name list is changed in place by Set and Remove, and a color is dropped
        /// from this table when its last name goes away.
        /// </summary>
        private Dictionary<CColor, List<string>> myColorToNameTable = new Dictionary<CColor, List<string>>();

        public CColor this[string name]
        {
            get
            {
                // Reads the dictionary directly, so an unknown name throws KeyNotFoundException
                // and a null name throws ArgumentNullException; call Contains first when the name
                // may be absent.
                return myNameToColorTable[name];
            }
            set
            {
                if (name == null)
                {
                    throw new ArgumentNullException();
                }

                Set(value, name);
            }
        }

        public int Count
        {
            get
            {
                // Counts distinct colors, not names: two names on one color count once.
                return myColorToNameTable.Count;
            }
        }



        public static CColorCollection BasicPalette
        {
            get
            {
                return myBasicPalette;
            }
        }

        public static CColorCollection KnownPalette
        {
            get
            {
                return myKnownPalette;
            }
        }

        public static CColorCollection NonSystemPalette
        {
            get
            {
                return myNonSystemPalette;
            }
        }

        public static CColorCollection SystemPalette
        {
            get
            {
                return mySystemPalette;
            }
        }



        public void Set(CColor color, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException();
            }

            // A name that moves to a different color is first detached from its old color's list.
            // Setting the same pair again returns early, so the name is never added twice to one
            // list.
            if (myNameToColorTable.ContainsKey(name))
            {
                CColor existingColor = myNameToColorTable[name];

                if (color.Equals(existingColor))
                {
                    return;
                }

                Remove(name);
            }

            myNameToColorTable[name] = color;

            List<string> nameList = null;
            // TryGetValue leaves nameList null when the color is new, and that null leads to
            // creating the color's list.
            myColorToNameTable.TryGetValue(color, out nameList);

            if (nameList == null)
            {
                nameList = new List<string>();
                myColorToNameTable[color] = nameList;
            }

            // For example, Set(red, a) followed by Set(red, b) leaves one color key whose list is
            // [a, b].
            nameList.Add(name);
        }

        public void Remove(string name)
        {
            if (name == null)
            {
                // A null name is ignored here, whereas Set rejects it.
                return;
            }

            if (myNameToColorTable.ContainsKey(name))
            {
                List<string> names = myColorToNameTable[myNameToColorTable[name]];

                if (names != null)
                {
                    // If other names remain on the color, only this name leaves the list. If it
                    // was the last name, the whole color entry goes and Contains(color) turns
                    // false.
                    if (names.Count > 1)
                    {
                        names.Remove(name);
                    }
                    else
                    {
                        myColorToNameTable.Remove(myNameToColorTable[name]);
                    }
                }

                myNameToColorTable.Remove(name);
            }
        }

        public void Remove(CColor color)
        {
            if (Contains(color))
            {
                List<string> names = myColorToNameTable[color];
                // Removes the color entry first, then every name that pointed to it.
                myColorToNameTable.Remove(color);

                foreach (string name in names)
                {
                    myNameToColorTable.Remove(name);
                }
            }
        }

        public bool Contains(CColor color)
        {
            return myColorToNameTable.ContainsKey(color);
        }

        public bool Contains(string name)
        {
            return myNameToColorTable.ContainsKey(name);
        }

        public IEnumerator<string> GetNames(CColor key)
        {
            List<string> names = new List<string>();
            // TryGetValue replaces the fresh list with the stored one, or with null when the color
            // is missing. The returned enumerator walks the live list, so changing this collection
            // mid-enumeration makes MoveNext throw.
            if (myColorToNameTable.TryGetValue(key, out names))
            {
                return names.GetEnumerator();
            }
            else
            {
                // An unknown color yields an empty enumerator instead of an exception.
                return new List<string>().GetEnumerator();
            }
        }

        public IEnumerator<string> GetNameEnumerator()
        {
            // The order follows the dictionary and is not sorted; GetSortedNames gives a defined
            // order.
            return myNameToColorTable.Keys.GetEnumerator();
        }

        public IEnumerator<CColor> GetColorEnumerator()
        {
            return myColorToNameTable.Keys.GetEnumerator();
        }

        public List<string> GetSortedNames(IComparer<string> comparer)
        {
            // Sorts a copy, so changing the returned list does not touch the collection.
            List<string> sortedKeys = new List<string>(myNameToColorTable.Keys);
            sortedKeys.Sort(comparer);
            return sortedKeys;
        }

        public List<CColor> GetSortedColors(IComparer<CColor> comparer)
        {
            List<CColor> sortedKeys = new List<CColor>(myColorToNameTable.Keys);
            sortedKeys.Sort(comparer);
            return sortedKeys;
        }


        //---------------------------------------------------------------------
        // Color generation
        //---------------------------------------------------------------------

        private static CColorCollection GenerateBasicPalette()
        {
            CColorCollection colorPalette = new CColorCollection();

            // Steps each channel up by 0.2 from 0 to build a coarse RGB grid, and names each color
            // by its own ToString text.
            for (float r = 0; r <= 1; r += 0.2f)
            {
                for (float g = 0; g <= 1; g += 0.2f)
                {
                    for (float b = 0; b <= 1; b += 0.2f)
                    {
                        CColor color = CColor.FromRgb(r, g, b);
                        colorPalette.Set(color, color.ToString());
                    }
                }
            }

            return colorPalette;
        }

        private static CColorCollection GenerateKnownPalette()
        {
            CColorCollection colorPalette = new CColorCollection();
            // Adds every KnownColor value, system ones included, under its enum name. Names that
            // resolve to colors comparing equal end up as several names of one entry.
            Array knownColors = Enum.GetValues(typeof(KnownColor));
            foreach (KnownColor knownColor in knownColors)
            {
                colorPalette.Set(CColor.From(knownColor), knownColor.ToString());
            }
            return colorPalette;
        }

        private static CColorCollection GenerateNonSystemPalette()
        {
            CColorCollection colorPalette = new CColorCollection();
            Array knownColors = Enum.GetValues(typeof(KnownColor));
            foreach (KnownColor knownColor in knownColors)
            {
                Color color = Color.FromKnownColor(knownColor);
                // Keeps only non-system colors at full alpha, so any color with alpha below 255 is
                // left out.
                if (!color.IsSystemColor && color.A == 255)
                {
                    colorPalette.Set(CColor.From(color), color.Name);
                }
            }
            return colorPalette;
        }

        private static CColorCollection GenerateSystemPalette()
        {
            CColorCollection colorPalette = new CColorCollection();
            Array knownColors = Enum.GetValues(typeof(KnownColor));
            foreach (KnownColor knownColor in knownColors)
            {
                Color color = Color.FromKnownColor(knownColor);
                // Keeps only colors flagged as system colors, with no alpha filter.
                if (color.IsSystemColor)
                {
                    colorPalette.Set(CColor.From(color), color.Name);
                }
            }
            return colorPalette;
        }


        /// <summary>
        /// Static readonly initializers run once, before the class is first used. The Generate
        /// methods build fresh instances and do not read these fields, so the order of these lines
        /// does not matter.
        /// </summary>
        private static readonly CColorCollection myBasicPalette = GenerateBasicPalette();
        private static readonly CColorCollection myKnownPalette = GenerateKnownPalette();
        private static readonly CColorCollection myNonSystemPalette = GenerateNonSystemPalette();
        private static readonly CColorCollection mySystemPalette = GenerateSystemPalette();
    }
}

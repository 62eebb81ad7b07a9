/*
 * Exposes a StreamReader's remaining lines as a lazily read sequence that ends when ReadLine
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GALVEFEN.WinSonicRec
{
    public static class StreamReaderEnumerable
    {
        public static IEnumerable<string> Lines(this StreamReader source)
        {
            // Because this is an iterator method, the null check runs only when enumeration
            // begins, not when Lines is called.
            if(source == null)
            {
                throw new ArgumentNullException("source");
            }

            string line;
            while ((line = source.ReadLine()) !=null)
            {
                yield return line;
            }
        }
    }
}

using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace DE.Ralmebex.Collections.Generic
{
    /// <summary>
    /// Strongly typed collection of string items. 
    /// </summary>
    public class StringArray : System.Collections.Generic.List<string>
    {
        /// <summary>
        /// Creates an empty collection, so you can add items to it. 
        /// </summary>
        public StringArray()
        {
        }

        /// <summary>
        /// Creates a collection pre-populated with items. 
        /// </summary>
        /// <param name="item">The array to populate the collection with. </param>
        public StringArray(string[] item)
        {
            // Every entry of the array is appended in order, duplicates included, since this
            // delegates to Add(item, true).
            this.Add(item);
        }

        /// <summary>
        /// Creates a collection pre-populated with items. 
        /// </summary>
        /// <param name="item">The array to populate the collection with. </param>
        /// <param name="duplicate">Determines whether to include duplicate items in the array</param>
        public StringArray(string[] item, bool duplicate)
        {
            // When duplicate is false, entries already in the collection and repeats inside the
            // array are skipped, so {"a","a","b"} gives {"a","b"}.
            this.Add(item, duplicate);
        }

        /// <summary>
        /// Creates a collection pre-populated with items. 
        /// </summary>
        /// <param name="item">The array to populate the collection with. </param>
        public StringArray(ArrayList item)
        {
            // Each ArrayList entry is turned into text with Convert.ToString before it is stored.
            this.Add(item);
        }

        /// <summary>
        /// Creates a collection pre-populated with items. 
        /// </summary>
        /// <param name="item">The array to populate the collection with. </param>
        /// <param name="duplicate">Determines whether to include duplicate items in the array</param>
        public StringArray(ArrayList item, bool duplicate)
        {
            this.Add(item, duplicate);
        }

        /// <summary>
        /// Creates a collection pre-populated with items. 
        /// </summary>
        /// <param name="item">The array to populate the collection with. </param>
        public StringArray(StringArray item)
        {
            this.Add(item);
        }

        /// <summary>
        /// Creates a collection pre-populated with items. 
        /// </summary>
        /// <param name="item">The array to populate the collection with. </param>
        /// <param name="duplicate">Determines whether to include duplicate items in the array</param>
        public StringArray(StringArray item, bool duplicate)
        {
            this.Add(item, duplicate);
        }

        /// <summary>
        /// Joins the items of this array into a string.
        /// </summary>
        /// <param name="place_holder">The seperator to use.</param>
        /// <returns>A string containing the items in the array.</returns>
        public string Join(string place_holder)
        {
            StringBuilder result=new StringBuilder();
            // The != bound means the count must not change while the loop runs.
            for (int i=0;i!=this.Count;i++)
            {
                // The separator goes only between items: {"a","b","c"} with "," gives "a,b,c", one
                // item gives no separator and an empty collection gives "".
                if (i>0)
                {
                    result.Append(place_holder);
                }
                result.Append(this[i]);
            }

            return result.ToString();
        }

        /// <summary>
        /// Joins the items of this array into a string.
        /// </summary>
        /// <param name="place_holder">The seperator to use.</param>
        /// <returns>A string containing the items in the array.</returns>
        public string Implode(string place_holder)
        {
            return this.Join(place_holder);
        }

        /// <summary>
        /// Determines whether the item is in the array.
        /// </summary>
        /// <param name="item">The item to be checked for.</param>
        /// <returns>A boolean value indicating whether the item is in the array.</returns>
        public bool InArray(string item)
        {
            // Uses the default string equality of List<string>, so the match is ordinal and case
            // sensitive.
            return this.Contains(item);
        }

        /// <summary>
        /// Adds a range of items to the array.
        /// </summary>
        /// <param name="item">The items to be added to the array.</param>
        public void Add(StringArray item)
        {
            this.Add(item, true);
        }

        /// <summary>
        /// Adds a range of items to the array.
        /// </summary>
        /// <param name="item">The items to be added to the array.</param>
        /// /// <param name="duplicate">Determines whether to include duplicate items in the array</param>
        public void Add(StringArray item, bool duplicate)
        {
            if (duplicate)
            {
                // The count is taken once, so a collection added to itself is doubled once.
                for (int i=0, count=item.Count;i!=count;i++)
                {
                    this.Add(item[i]);
                }
            }
            else
            {
                for (int i = 0; i != item.Count; i++)
                {
                    // Contains scans the whole list each time, so merging n items into m costs
                    // about n*m comparisons.
                    if (!this.Contains(item[i]))
                    {
                        // Items added earlier in this loop are checked as well, so repeats within
                        // item itself are dropped too.
                        this.Add(item[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a range of items to the array.
        /// </summary>
        /// <param name="item">The items to be added to the array.</param>
        public void Add(string[] item)
        {
            this.Add(item, true);
        }

        /// <summary>
        /// Adds a range of items to the array.
        /// </summary>
        /// <param name="item">The items to be added to the array.</param>
        public void Add(ArrayList item)
        {
            this.Add(item, true);
        }

        /// <summary>
        /// Adds a range of items to the array.
        /// </summary>
        /// <param name="item">The items to be added to the array.</param>
        /// <param name="duplicate">Determines whether to include duplicate items in the array</param>
        public void Add(ArrayList item, bool duplicate)
        {
            if (duplicate)
            {
                for (int i = 0; i != item.Count; i++)
                {
                    // A null entry becomes an empty string here, and other objects use their own
                    // ToString result.
                    this.Add(Convert.ToString(item[i]));
                }
            }
            else
            {
                for (int i = 0; i != item.Count; i++)
                {
                    // The converted text is compared, so the integer 1 and the string "1" count as
                    // the same entry.
                    if (!this.Contains(Convert.ToString(item[i])))
                    {
                        this.Add(Convert.ToString(item[i]));
                    }
                }
            }
        }

        /// <summary>
        /// Adds a range of items to the array.
        /// </summary>
        /// <param name="item">The items to be added to the array.</param>
        /// <param name="duplicate">Determines whether to include duplicate items in the array</param>
        public void Add(string[] item, bool duplicate)
        {
            if (duplicate)
            {
                for (int i=0;i!=item.Length;i++)
                {
                    this.Add(item[i]);
                }
            }
            else
            {
                for (int i = 0; i != item.Length; i++)
                {
                    if (!this.Contains(item[i]))
                    {
                        this.Add(item[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an array containing those values that are in the <b>item</b> array, but aren't in the collection.
        /// </summary>
        /// <param name="item">The array to be compared to the collection.</param>
        /// <returns>An array containing those values that are in the <b>item</b> array, but aren't in the collection.</returns>
        public StringArray Diff(string[] item)
        {
            StringArray result=new StringArray();
            for (int i = 0; i != item.Length; i++)
            {
                // Only membership is tested: each repeat in item that is missing from the
                // collection is kept, so {"x","x"} against an empty collection gives {"x","x"}.
                if (!this.Contains(item[i]))
                {
                    result.Add(item[i]);
                }
            }
            // A new collection is returned and this one is left unchanged.
            return result;
        }

        /// <summary>
        /// Returns an array containing those values that are in the <b>item</b> array, but aren't in the collection.
        /// </summary>
        /// <param name="item">The array to be compared to the collection.</param>
        /// <returns>An array containing those values that are in the <b>item</b> array, but aren't in the collection.</returns>
        public StringArray Diff(StringArray item)
        {
            StringArray result = new StringArray();
            for (int i = 0; i != item.Count; i++)
            {
                if (!this.Contains(item[i]))
                {
                    result.Add(item[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Removes a range of items from the collection. 
        /// </summary>
        /// <param name="item">The array containing the range of items to be removed.</param>
        public void Remove(StringArray item)
        {
            // A copy is read, so a collection removed from itself ends empty.
            item = new StringArray(item);
            for (int i=0;i!=item.Count;i++)
            {
                // Only the first match is removed for each entry of item, so {"a","a"} minus {"a"}
                // leaves {"a"}.
                if (this.Contains(item[i]))
                {
                    this.Remove(item[i]);
                }
            }
        }

        /// <summary>
        /// Removes a range of items from the collection. 
        /// </summary>
        /// <param name="item">The array containing the range of items to be removed.</param>
        public void Remove(string[] item)
        {
            // Each entry of item removes at most one occurrence, and entries that are not present
            // are ignored.
            for (int i = 0; i != item.Length; i++)
            {
                if (this.Contains(item[i]))
                {
                    this.Remove(item[i]);
                }
            }
        }
    }
}

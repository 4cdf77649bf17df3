/*
 * Offers the same keyed and typed lookup as ListContainer but wraps a public ListOfObjects list
 * instead of inheriting from one. Add appends to that list and, when indexing is on, SetKey maps a
 * unique string key to the new item's position; the GetSourceOf methods read back through
 * ListOfObjects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System;   
using System.Dynamic;

namespace BelmeRa.Model
{
    public class ListContainer2
    {
        private bool _AllowIndexing = false;
        public bool AllowIndexing
        {
            get { return _AllowIndexing; }
            set
            {
                _AllowIndexing = value;
                if (_AllowIndexing)
                    Indexer = new Dictionary<string, int>();
            }
        }
        /// <summary>
        /// Only SetKey uses this, and it resets it to 1 on each call, so no value carries over
        /// between adds.
        /// </summary>
        private int Counter = 0;
        public Dictionary<string, int> Indexer { get; set; }
        /// <summary>
        /// Public, so items added here directly bypass Add and get no key, and removals shift
        /// positions that Indexer still holds.
        /// </summary>
        public List<object> ListOfObjects = new List<object>();

        private void SetKey(string vIdentity)
        {
            string vBaseIdentity = vIdentity;
            Counter = 1;
            while (true)
            {
                //Searches in the hash table for vIdentity
                if (!Indexer.ContainsKey(vIdentity))
                    break;
                else
                    vIdentity = string.Format("{0}_{1}", vBaseIdentity, Counter);
                Counter += 1;
            }
            Indexer.Add(vIdentity, ListOfObjects.Count - 1);
        }

        /// <summary>
        /// Only IList items count, by their own Count; others add nothing, so an int[3], a string
        /// and a two-item List give 5.
        /// </summary>
        public int GetTotalLength()
        {
            int Length = 0;
            foreach (var item in ListOfObjects)
            {
                if (item is IList)
                {
                    Length += ((IList)item).Count;
                }
            }
            return Length;
        }

        public void Add(object vValue)
        {

            ListOfObjects.Add(vValue);
            if (AllowIndexing)
            {
                string NameTag = string.Empty;

                if (vValue == null)
                    NameTag = Guid.NewGuid().ToString();
                else
                    NameTag = vValue.GetType().Name;

                SetKey(NameTag);
            }
        }
        public void Add(string vIdentity, object vValue)
        {
            ListOfObjects.Add(vValue);
            if (AllowIndexing)
                SetKey(vIdentity);
        }
        public void AddCollection(params object[] vObject)
        {
            foreach (var item in vObject)
            {
                Add(item);
            }
        }
        /// <summary>
        /// Returns the match at zero-based position IfContainsSameElement among items of type T; a
        /// single match is returned whatever the position, and no match or too high a position
        /// gives default.
        /// </summary>
        public T GetSourceOfType<T>(int IfContainsSameElement = 0)
        {
            List<T> list = this.ListOfObjects.OfType<T>().ToList();
            if (list != null)
            {
                if (list.Count() == 0)
                    return default;

                if (list.Count() == 1)
                    return list.SingleOrDefault();

                else if (list.Count() > IfContainsSameElement)
                    return list.ElementAt(IfContainsSameElement);
                else
                    return default;
            }
            else
            {
                throw new ArgumentOutOfRangeException(string.Format("Could not find {0} in ListContainer", typeof(T).FullName));
            }
        }
        public T GetSourceOfKey<T>(string vKey)
        {
            T vR = default(T);
            // Throws KeyNotFoundException for an unknown key and InvalidCastException when the
            // stored item is not a T.
            vR = (T)ListOfObjects[Indexer[vKey]];

            return vR;
        }

        public object GetSourceOfKey(string vKey)
        {

            return ListOfObjects[Indexer[vKey]];
        }
    }
}

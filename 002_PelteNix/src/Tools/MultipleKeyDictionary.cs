using System;
using System.Collections.Generic;
using System.Linq;

namespace PelteNix.Tools
{
    /// <summary>
    /// Eine Aufsammlung von Werten für einen Schlüssel
    /// </summary>
    /// <typeparam name="TKey">Schlüsseltyp</typeparam>
    /// <typeparam name="TValue">Wertetyp</typeparam>
    public class MultipleKeyDictionary<TKey, TValue> where TKey : IComparable<TKey>
    {
        /// <summary>
        /// Sammlung der Schlüssel
        /// </summary>
        private List<TKey> keys = new List<TKey>();


        /// <summary>
        /// Sammlung der Werte
        /// </summary>
        private List<TValue> values = new List<TValue>();


        /// <summary>
        /// Liste der Werte zu einem Schlüssel
        /// </summary>
        /// <param name="key">Schlüssel</param>
        /// <returns>Werteliste</returns>
        public List<TValue> this[TKey key]
        {
            get
            {
                return getValuesByKey(key);
            }
        }


        /// <summary>
        /// Anzahl der Schlüssel-Wert-Paare
        /// </summary>
        public int Count
        {
            get
            {
                return keys.Count;
            }
        }


        /// <summary>
        /// Liste der Schlüssel
        /// </summary>
        /// <returns>Schlüsselliste</returns>
        public List<TKey> Keys
        {
            get
            {
                return getKeys();
            }
        }


        /// <summary>
        /// Liste der Werte
        /// </summary>
        /// <returns>Werteliste, wobei zu einem Schlüssel verschiedene Werte aufeinanderfolgend enthalten sein können</returns>
        public List<TValue> Values
        {
            get
            {
                return getValues();
            }
        }


        /// <summary>
        /// Einfügen eines Schlüssel / Wert - Tupels
        /// </summary>
        /// <param name="key">Schlüssel</param>
        /// <param name="value">Wert</param>
        public void add(TKey key, TValue value)
        {
            bool exs;
            int idx = getIndex(key, true, out exs);
            keys.Insert(idx, key);
            values.Insert(idx, value);
        }


        /// <summary>
        /// Löschen aller Schlüssel-Werte-Tupel
        /// </summary>
        public void clear()
        {
            keys.Clear();
            values.Clear();
        }


        /// <summary>
        /// prüft das Vorhandensein eines Schlüssels
        /// </summary>
        /// <param name="key">Schlüssel</param>
        /// <returns>true, wenn exisitert, sonst false</returns>
        public bool containsKey(TKey key)
        {
            bool found;
            getIndex(key, false, out found);
            return found;
        }


        /// <summary>
        /// prüft das Vorhandensein eines Wertes
        /// </summary>
        /// <param name="value">Wert</param>
        /// <returns>true, wenn exisitert, sonst false</returns>
        public bool containsValue(TValue value)
        {
            return values.Contains(value);
        }


        /// <summary>
        /// Löschen aller Schlüssel-Werte-Paare mit bestimmten Schlüssel aus der Liste.
        /// </summary>
        /// <param name="key">Schlüssel</param>
        public void remove(TKey key)
        {
            bool exs;
            int idx = getIndex(key, false, out exs);
            if (exs)
            {
                int cnt = getEqualKeyCount(key, idx);
                for (int i = 0; i < cnt; i++)
                {
                    keys.RemoveAt(idx);
                    values.RemoveAt(idx);
                }
            }
        }


        /// <summary>
        /// Löschen des Schlüssel-Werte-Paars an einem bestimmten Index
        /// </summary>
        /// <param name="index">Index</param>
        public void removeAt(int index)
        {
            keys.RemoveAt(index);
            values.RemoveAt(index);
        }


        /// <summary>
        /// Löschen eines bestimmten Schlüssel-Werte-Paars aus der Liste. Nicht vorhandene Key-/Valuepaare werden ignoriert.
        /// </summary>
        /// <param name="key">Schlüssel</param>
        /// <param name="value">Wert</param>
        public void removeOneEntry(TKey key, TValue value)
        {
            bool exs;
            int startIdx = getIndex(key, false, out exs);
            if (!exs)
            {
                return;
            }

            int cnt = getEqualKeyCount(key, startIdx);
            int delIdx = values.IndexOf(value, startIdx, cnt);
            if (delIdx < 0)
            {
                return;
            }
            keys.RemoveAt(delIdx);
            values.RemoveAt(delIdx);
        }


        /// <summary>
        /// Schlüssel an bestimmtem Index abfragen
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Schlüssel</returns>
        public TKey getKey(int index)
        {
            return keys[index];
        }


        /// <summary>
        /// Wert an bestimmten Index abfragen
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Wert</returns>
        public TValue getValue(int index)
        {
            return values[index];
        }


        /// <summary>
        /// Index des gegebenen Schlüssels ermitteln.
        /// </summary>
        /// <param name="key">Schlüssel</param>
        /// <param name="forInsert">Flag, zeigt an, ob der Aufruf zum Einfügen erfolgt</param>
        /// <param name="exists">Flag, wenn true, wurde ein gleiches gefunden</param>
        /// <returns>Index für Einfügung, wenn 'exists' false zurückkam, ansonsten Index bezogen auf die gleichen Schlüssel</returns>
        /// <remarks>Wenn exists true ist, sorgt forInsert dafür, daß der Index hinter dem letzten gleichen Schlüssel im Array zurückgegeben wird, sonst der Index des ersten gleichen Schlüssels.
        /// </remarks>
        private int getIndex(TKey key, bool forInsert, out bool exists)
        {
            int imin = 0;
            int imax = keys.Count - 1;
            int icur;
            int idiff;

            exists = false;
            icur = keys.Count / 2;
            while (imin <= imax)             // wenn imin > imax: keine Elemente mehr vorhanden
            {
                int rel = key.CompareTo(keys[icur]);
                if (rel < 0)            // einzusetzender Schlüssel ist kleiner als aktueller Schlüssel
                {
                    imax = icur - 1;
                }                 // von oberem Rand Platz genommen
                else if (rel > 0)           // einzusetzender Schlüssel ist größer als aktueller Schlüssel
                {
                    imin = icur + 1;
                }                 // im unteren Rand Platz genommen
                else
                {
                    // einzusetzender Schlüssel ist gleich dem aktuellen Schlüssel (exists := true)
                    exists = true;
                    if (forInsert)
                    {
                        // zum Einfügen wird die Position hinter dem letzten Eintrag mit gleichem Schlüssel gesucht
                        imin = icur + 1;
                        while (imin < keys.Count)
                        {
                            if (key.CompareTo(keys[imin]) != 0)
                            {
                                break;
                            }
                            imin++;
                        }
                    }
                    else
                    {
                        // sonst wird der erste Eintrag mit gleichem Schlüssel gesucht
                        imin = icur;
                        while (--icur >= 0)
                        {
                            if (key.CompareTo(keys[icur]) != 0)
                            {
                                break;
                            }
                            imin--;
                        }
                    }
                    break;                                  // Gleich: Suche beendet
                }
                idiff = icur;
                icur = (imin + imax) / 2;
                if (idiff == icur)                          // wenn gleich => keine Veränderung von Idx => Fehler-gefangener Abbruch
                {
                    break;
                }
            }
            return imin;                                      // gesuchte Stelle ist imin
        }


        /// <summary>
        /// Ermittlung der Anzahl von Einträgen mit gleichem Schlüssel beginnend ab einem bestimmten Index.
        /// </summary>
        /// <param name="key">Schlüssel des gesuchten Einträge</param>
        /// <param name="idxFirstEqualKey">Index des ersten gesuchten Eintrags</param>
        /// <returns>Anzahl der Einträge mit gleichem Schlüssel</returns>
        private int getEqualKeyCount(TKey key, int idxFirstEqualKey)
        {
            int idx = idxFirstEqualKey + 1;
            for (; (idx < keys.Count) && (key.CompareTo(keys[idx]) == 0); idx++)
            {
                ;
            }
            return idx - idxFirstEqualKey;
        }


        /// <summary>
        /// Liefert die zum gesuchten Schlüssel zugehörigen Werte.
        /// </summary>
        /// <param name="key">Schlüssel</param>
        /// <returns>List der gefundenen Werte</returns>
        private List<TValue> getValuesByKey(TKey key)
        {
            List<TValue> lData = new List<TValue>();
            bool exs;
            int idx = getIndex(key, false, out exs);
            if (exs)
            {
                int equalKeyCnt = getEqualKeyCount(key, idx);
                for (int i = idx; i < idx + equalKeyCnt; i++)
                {
                    lData.Add(values[i]);
                }
            }
            return lData;
        }


        /// <summary>
        /// Liefert die Liste mit den bisher eingefügten Schlüsseln
        /// </summary>
        /// <returns>List der Schlüssel</returns>
        private List<TKey> getKeys()
        {
            List<TKey> retVal = new List<TKey>(keys.Count);
            foreach (TKey key in keys)
            {
                retVal.Add(key);
            }
            return retVal;
        }


        /// <summary>
        /// Liefert die Liste mit den bisher eingefügten Werte
        /// </summary>
        /// <returns>List der Werte, wobei zu einem Schlüssel verschiedene Werte aufeinanderfolgend enthalten sein können</returns>
        private List<TValue> getValues()
        {
            List<TValue> retVal = new List<TValue>(values.Count);
            foreach (TValue value in values)
            {
                retVal.Add(value);
            }
            return retVal;
        }
    }
}

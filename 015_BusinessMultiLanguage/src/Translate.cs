using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace Business.MultiLanguage
{
    public class Translate
    {
        private static readonly object lockObject = new object();
        private static Dictionary<string, string> odxDatabaseTable;
        private static Dictionary<string, string> odxTranslationTable;
        private static Dictionary<string, string> commonTranslationTable;
        private static ResourceManager resourceAlt = null;
        private static ResourceManager resource = null;
        private static ResourceManager resourceCommon = null;

        public static void SetResource(ResourceManager res)
        {
            resource = res;
        }
        public static void SetAltResource(ResourceManager res)
        {
            resourceAlt = res;
        }
        public static void SetCommonResource(ResourceManager res)
        {
            resourceCommon = res;
        }
        public static void BuildDictionaries(string cultureInfo)
        {
            odxDatabaseTable = resource.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).OfType<DictionaryEntry>().ToDictionary(k => (string)k.Key, v => (string)v.Value);
            if (resourceAlt != null)
            {
                var odxTranslations = resourceAlt.GetResourceSet(new System.Globalization.CultureInfo(cultureInfo), true, true).OfType<DictionaryEntry>().Where(a => a.Value is string);
                var translations = (from a in resourceAlt.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).OfType<DictionaryEntry>()
                                    where a.Value is string
                                    where !odxTranslations.Any(b => (string)b.Key == (string)a.Key)
                                    select a);
                odxTranslationTable = odxTranslations.Union(translations).ToDictionary(k => (string)k.Key, v => (string)v.Value);
            }
            if (resourceCommon != null)
            {
                var commonTranslations = resourceCommon.GetResourceSet(new System.Globalization.CultureInfo(cultureInfo), true, true).OfType<DictionaryEntry>().Where(a => a.Value is string);
                var translations = (from a in resourceCommon.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).OfType<DictionaryEntry>()
                                    where a.Value is string
                                    where !commonTranslations.Any(b => (string)b.Key == (string)a.Key)
                                    select a);
                commonTranslationTable = commonTranslations.Union(translations).ToDictionary(k => (string)k.Key, v => (string)v.Value);
            }
        }
        public static string GetKeyByValue(string value)
        {
            var key = (from a in odxTranslationTable
                       where a.Value == value
                       select a.Key).FirstOrDefault() ?? (from a in odxDatabaseTable
                                                          where a.Value == value
                                                          select a.Key).FirstOrDefault();

            return key;
        }
        public static string FindResourceDictionaries(string valueToTranslate)
        {
            bool lockTaken = false;
            string returnValue = String.Empty;
            if (resource == null && resourceAlt == null)
            {
                return valueToTranslate;
            }

            try
            {
                Monitor.Enter(lockObject, ref lockTaken);
                if (!String.IsNullOrEmpty(valueToTranslate))
                {
                    returnValue = valueToTranslate;

                    if (valueToTranslate.Contains("[") && valueToTranslate.Contains("]"))
                    {
                        int iPosStart = valueToTranslate.IndexOf("[", System.StringComparison.Ordinal);
                        int iPosEnd = valueToTranslate.IndexOf("]", System.StringComparison.Ordinal) + 1;

                        string tempName = valueToTranslate.Substring(0, iPosStart);
                        tempName += valueToTranslate.Substring(iPosEnd, valueToTranslate.Length - iPosEnd);

                        valueToTranslate = tempName;
                    }
                }

                if (resourceAlt == null)
                {
                    returnValue = resource.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true).GetString(valueToTranslate);
                    if (String.IsNullOrEmpty(returnValue))
                    {
                        returnValue = resource.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).GetString(valueToTranslate);
                    }
                }
                else
                {
                    var allResources = resource.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true);
                    returnValue = resourceAlt.GetString(valueToTranslate, System.Globalization.CultureInfo.CurrentUICulture);

                    foreach (DictionaryEntry item in allResources.Cast<DictionaryEntry>().Where(e => e.Value.ToString() == valueToTranslate))
                    {
                        returnValue = resourceAlt.GetString(item.Key.ToString(), System.Globalization.CultureInfo.CurrentUICulture);

                        if (String.IsNullOrEmpty(returnValue))
                        {
                            returnValue = resourceAlt.GetString(item.Key.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                        }

                        if (String.IsNullOrEmpty(returnValue))
                        {
                            returnValue = resourceCommon.GetString(item.Key.ToString(), System.Globalization.CultureInfo.CurrentUICulture);
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                returnValue = resourceCommon.GetString(item.Key.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }

                if (returnValue == null)
                {
                    returnValue = valueToTranslate;
                }
            }
#if DEBUG
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
#else
            catch (Exception)
            {
            }
#endif
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }

            return returnValue;
        }
        public static string TranslateRes<T>(Expression<Func<T>> ex)
        {
            return GetRes(ex, true);
        }
        public static string TranslateString(string id, TranslationSource translationSource)
        {
            return TranslateString(id);
        }
        public static string TranslateString(string id)
        {
            string returnValue = null;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockObject, ref lockTaken);
                object valueObject = source.TranslateCacheManager.Find(id);

                if (valueObject != null)
                {
                    return valueObject as string;
                }

                if (resourceAlt != null)
                {
                    odxTranslationTable.TryGetValue(id, out returnValue);
                }

                if (String.IsNullOrEmpty(returnValue) && commonTranslationTable != null)
                {
                    commonTranslationTable.TryGetValue(id, out returnValue);
                }

                if (String.IsNullOrEmpty(returnValue))
                {
                    returnValue = FindResourceDictionaries(id);
                }

                source.TranslateCacheManager.Set(id, returnValue);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }

            return returnValue == null ? id : returnValue;
        }
        public static string GetRes(string propertyName)
        {
            string returnValue = string.Empty;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockObject, ref lockTaken);
                object valueObject = source.TranslateCacheManager.Find(propertyName);

                if (valueObject != null)
                {
                    return valueObject as string;
                }

                if (resource != null)
                {
                    odxDatabaseTable.TryGetValue(propertyName, out returnValue);
                }
                if (String.IsNullOrEmpty(returnValue))
                {
                    commonTranslationTable.TryGetValue(propertyName, out returnValue);
                    if (String.IsNullOrEmpty(returnValue) && resourceAlt != null)
                    {
                        odxTranslationTable.TryGetValue(propertyName, out returnValue);
                    }

                    if (String.IsNullOrEmpty(returnValue))
                    {
                        returnValue = propertyName;
                    }
                }

                source.TranslateCacheManager.Set(propertyName, returnValue);
            }
            catch (Exception)
            {
                returnValue = propertyName;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }

            return returnValue;
        }
        public static string GetRes<T>(Expression<Func<T>> ex, bool translate = false)
        {
            string returnValue = string.Empty;
            bool lockTaken = false;
            string key = GetKey(ex);

            try
            {
                Monitor.Enter(lockObject, ref lockTaken);

                if (resource != null)
                {
                    odxDatabaseTable.TryGetValue(key, out returnValue);
                }

                if (String.IsNullOrEmpty(returnValue))
                {
                    commonTranslationTable.TryGetValue(key, out returnValue);
                    if (String.IsNullOrEmpty(returnValue) && resourceAlt != null)
                    {
                        odxTranslationTable.TryGetValue(key, out returnValue);
                    }

                    if (string.IsNullOrEmpty(returnValue))
                    {
                        returnValue = key;
                    }
                }
                else if (translate)
                {
                    returnValue = FindResourceDictionaries(key);
                }
            }
#if DEBUG
            catch (Exception ex1)
            {
                string strEx1 = ex1.Message;
                returnValue = key;
            }
#else
			catch (Exception)
			{
				returnValue = key;
			}
#endif
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }

            return returnValue;
        }
        public static string GetResxNameByValue(string value)
        {
            return (resource.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).OfType<DictionaryEntry>().FirstOrDefault(e => e.Value != null && e.Value.ToString() == value).Key ?? string.Empty).ToString();
        }
        public string GetResxNameByValue(string value, string resFile)
        {
            ResourceManager rm = new ResourceManager(resFile, this.GetType().Assembly);

            return (rm.GetResourceSet(Thread.CurrentThread.CurrentCulture, true, true).OfType<DictionaryEntry>().FirstOrDefault(e => e.Value != null && e.Value.ToString() == value).Key ?? string.Empty).ToString();
        }

        public string GetResxValueByName(string name, string resFile)
        {
            ResourceManager rm = new ResourceManager(resFile, this.GetType().Assembly);

            string output = rm.GetString(name, Thread.CurrentThread.CurrentCulture);

            return output ?? string.Empty;
        }

        public static string GetKey<T>(Expression<Func<T>> ex)
        {
            MemberExpression memberExpression = (MemberExpression)ex.Body;
            return memberExpression.Member.Name;
        }

    }
}

// Stand-in for Prime31.Utils (the plugin's helper): logObject writes an object, or each item of a
// list, to the log.
using System.Collections;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            if (obj is IList list && !(obj is string))
            {
                Debug.Log("[" + list.Count + " items]");
                foreach (object item in list)
                    Debug.Log(item == null ? "null" : item.ToString());
                return;
            }
            Debug.Log(obj == null ? "null" : obj.ToString());
        }
    }
}

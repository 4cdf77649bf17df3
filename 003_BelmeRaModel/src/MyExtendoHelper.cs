using System.Collections.Generic;
using System.Dynamic;
namespace BelmeRa.Model
{
    public static class MyExtendoHelper
    {
        public static IEnumerable<dynamic> Expando(this IEnumerable<Dictionary<string, object>> list)
        {
            foreach (var item in list)
            {
                //If we stored ExpandObject as object we wouldn't be getting their properties.
                var expando = new ExpandoObject();
                IDictionary<string, object> expandoDic = expando;
                foreach (var i in item)
                    expandoDic.Add(i);
                yield return expando;

            }


        }

    }
}

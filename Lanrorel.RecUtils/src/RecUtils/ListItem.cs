/*
 * Pairs a value with a conversion function; LoadSave saves Item and loads fields through Function.
 */
using System;

namespace Lanrorel.RecUtils
{
    public class ListItem
    {
        public Object Item;
        public Func<Object, Object> Function;

        public ListItem(Object obj, Func<Object, Object> func)
        {
            Item = obj;
            Function = func;
        }
    }
}

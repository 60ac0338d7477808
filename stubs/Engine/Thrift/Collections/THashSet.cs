// Stand-in for the Apache Thrift C# library's THashSet; a plain HashSet.
using System;
using System.Collections.Generic;

namespace Thrift.Collections
{
    [Serializable]
    public class THashSet<T> : HashSet<T>
    {
        public THashSet()
        {
        }

        public THashSet(IEnumerable<T> items)
            : base(items)
        {
        }
    }
}

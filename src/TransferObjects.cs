using System;

namespace LorbeVel
{
    // The request bodies that the pages serialize for the API: the values in order, as Item1, Item2, Item3.
    public class d<T1> : Tuple<T1>
    {
        public d(T1 item1) : base(item1) { }
    }

    public class g<T1, T2> : Tuple<T1, T2>
    {
        public g(T1 item1, T2 item2) : base(item1, item2) { }
    }

    public class f<T1, T2, T3> : Tuple<T1, T2, T3>
    {
        public f(T1 item1, T2 item2, T3 item3) : base(item1, item2, item3) { }
    }
}

namespace LorbeVel.BE
{
    public class h<T1, T2, T3> : Tuple<T1, T2, T3>
    {
        public h(T1 item1, T2 item2, T3 item3) : base(item1, item2, item3) { }
    }
}

/*
 * Event argument types that carry one or two typed values; Paging's Click event uses TArgs<int>.
 * Both values have public setters, so a handler can replace them, and the raising code, holding
 * the same object, sees the change once the handlers return.
 */
using System;

using TELDARA.ARGS.Interface;

namespace TELDARA.ARGS
{
    public class TArgs<T> : EventArgs, ITArgs<T>
    {
        private T arg1;

        public TArgs(T arg1)
        {
            this.arg1 = arg1;
        }

        public T Arg1
        {
            get
            {
                return arg1;
            }
            set
            {
                arg1 = value;
            }
        }
    }

    public class TArgs<T, K> : EventArgs, ITArgs<T, K>
    {
        private T arg1;
        private K arg2;

        public TArgs(T arg1, K arg2)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
        }

        public T Arg1
        {
            get
            {
                return arg1;
            }
            set
            {
                arg1 = value;
            }
        }

        public K Arg2
        {
            get
            {
                return arg2;
            }
            set
            {
                arg2 = value;
            }
        }
    }
}

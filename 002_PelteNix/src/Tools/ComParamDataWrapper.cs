/*
 * Gives a parameter held by ComParamDataWrapperBase a typed view as T: V reads WorkValue and casts
 * it to T, and writes go through setWorkValue_derived. The constructors only forward to base
 * constructors. They fill in TakeEffectType.Immediately where no effect type is given and null
 * where no ComProtocol is given. The bool overloads that pass coded values use 1 for true and 0
 * for false.
 */
using System;
using AS.Logging;
using PelteNix.Protocols;

namespace PelteNix.Tools
{
    public class ComParamDataWrapper<T> : ComParamDataWrapperBase
    {
        public T V
        {
            get
            {
                // This is an unboxing cast, so reading throws InvalidCastException if WorkValue
                // holds a boxed value of another type, for example a boxed int when T is long.
                return (T)(WorkValue);
            }

            set
            {
                setWorkValue_derived(value);
            }
        }


        public ComParamDataWrapper(string paramName, TakeEffectType takesEffect, ComProtocol comProtocol, Object initWorkValue)
            : base(paramName, typeof(T), initWorkValue, takesEffect, comProtocol)
        { }


        public ComParamDataWrapper(string paramName, TakeEffectType takesEffect, ComProtocol comProtocol, int codedTrueValue, int codedFalseValue, Object initWorkValue)
            : base(paramName, codedTrueValue, codedFalseValue, initWorkValue, takesEffect, comProtocol)
        { }


        /// <summary>
        /// A bool argument selects this overload over the Object one, so the base receives coded
        /// values 1 and 0 instead of typeof(T).
        /// </summary>
        public ComParamDataWrapper(string paramName, TakeEffectType takesEffect, ComProtocol comProtocol, bool initWorkValue)
            : base(paramName, 1, 0, initWorkValue, takesEffect, comProtocol)
        { }


        public ComParamDataWrapper(string paramName, Object initWorkValue)
            : base(paramName, typeof(T), initWorkValue, TakeEffectType.Immediately, null)
        { }

        public ComParamDataWrapper(string paramName, Object initWorkValue, TakeEffectType takesEffect)
            : base(paramName, typeof(T), initWorkValue, takesEffect, null)
        { }

        public ComParamDataWrapper(string paramName, Object initWorkValue, AsMessageManager msgMgr)
            : base(paramName, typeof(T), initWorkValue, msgMgr, TakeEffectType.Immediately)
        { }

        public ComParamDataWrapper(string paramName, Object initWorkValue, AsMessageManager msgMgr, TakeEffectType takesEffect)
            : base(paramName, typeof(T), initWorkValue, msgMgr, takesEffect)
        { }


        public ComParamDataWrapper(string paramName, bool initWorkValue)
            : base(paramName, 1, 0, initWorkValue, TakeEffectType.Immediately, null)
        { }

        public ComParamDataWrapper(string paramName, bool initWorkValue, TakeEffectType takesEffect)
            : base(paramName, 1, 0, initWorkValue, takesEffect, null)
        { }

        /// <summary>
        /// Unlike the bool overloads without a message manager, these pass neither typeof(T) nor
        /// coded values and leave that to the base constructor.
        /// </summary>
        public ComParamDataWrapper(string paramName, bool initWorkValue, AsMessageManager msgMgr)
            : base(paramName, initWorkValue, msgMgr, TakeEffectType.Immediately)
        { }

        public ComParamDataWrapper(string paramName, bool initWorkValue, AsMessageManager msgMgr, TakeEffectType takesEffect)
            : base(paramName, initWorkValue, msgMgr, takesEffect)
        { }
    }
}

/*
 * Attribute storing a minimum and maximum given to its constructor in private fields, with no
 * members that read them.
 */
using System;

namespace Business.Entities
{
    class TrackBarPropertyEditorAttribute : Attribute
    {
        private long minValue;
        private long maxValue;

        public TrackBarPropertyEditorAttribute(long minValue, long maxValue)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
        }
    }
}

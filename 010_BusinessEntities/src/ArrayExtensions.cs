/*
 * Slice copies length elements starting at offset into a new array; Slice of {1,2,3,4} with offset
 * 1 and length 2 gives {2,3}.
 */
namespace Business.Entities
{
    using System;
    using System.Linq;
    

    public static class ArrayExtensions
    {
        public static T[] Slice<T>(this T[] arr, uint offset, uint length)
        {
            T[] ret = new T[length];

            //Taken from Array.Copy specification: "If sourceArray and destinationArray overlap, this method behaves as if the original values of sourceArray were preserved in 
            //a temporary location before destinationArray is overwritten." so we are safe against self copy.
            Array.Copy(arr, offset, ret, 0, length);
            return ret;
        }
    }
}

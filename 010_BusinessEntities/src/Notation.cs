/*
 * Short prefix strings, one to three characters each.
 */
namespace Business.Entities
{

    public class Notation
    {
        //Notations
        public const string _uChar = "uc";
        public const string _sChar = "sc";
        public const string _string = "str";
        public const string _uShort = "us";
        /// <summary>
        /// Its value includes an underscore, s_, unlike the other prefixes.
        /// </summary>
        public const string _sShort = "s_";
        public const string _bit = "f8";
        public const string _bool = "b";
    }
}

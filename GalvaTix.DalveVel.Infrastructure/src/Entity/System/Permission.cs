/*
 * Links a PROD string to a TRADETYPE string. Unlike the other records it has no [Serializable]
 * attribute, and its fields are private by default.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    public class PERMISSION
    {
        string prod;

        public string PROD
        {
            get { return prod; }
            set { prod = value; }
        }
        string tradetype;

        public string TRADETYPE
        {
            get { return tradetype; }
            set { tradetype = value; }
        }
    }
}

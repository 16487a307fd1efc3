/*
 * Integer result codes for swap checks, where 0 is success, -1 is an unknown error and positive
 * values name specific failures.
 */
namespace GalvaTix.DalveVel.Infrastructure
{
   public class SwapMessageType
    {
       public const int UnkownError = -1;
       public const int Success = 0;
       public const int NearTenorEmpty = 1;
       public const int FarTenorEmpty = 2;
       public const int TenorCompareError = 3;
       public const int ValueDateCompareError = 4;
    }
}

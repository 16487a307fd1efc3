/*
 * Two role values; by declaration order RMB is 0 and FX is 1.
 */
namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
  public enum RolesEnum
    {
        RMB,
        FX
    }
  
}

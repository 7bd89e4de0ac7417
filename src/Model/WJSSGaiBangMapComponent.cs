/*
 * Holds only a static Instance reference and no other state.
 */
namespace ET
{
    public class WJSSGaiBangMapComponent : Entity
    {
        public static WJSSGaiBangMapComponent Instance;
    }
}

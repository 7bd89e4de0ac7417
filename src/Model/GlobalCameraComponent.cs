/*
 * Has no state except a static Instance field.
 */
namespace ET
{
    public class GlobalCameraComponent : Entity
    {
        public static GlobalCameraComponent Instance;
    }
}

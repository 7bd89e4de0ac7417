/*
 * An entity type whose only member is a static Instance field.
 */
namespace ET
{
    public class CameraComponent : Entity { public static CameraComponent Instance; }
}

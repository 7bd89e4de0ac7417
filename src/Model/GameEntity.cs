/*
 * An entity type with no members beyond those of Entity.
 */
namespace ET
{
    public class GameEntity : Entity { }
}

/*
 * An empty entity type that carries no fields of its own.
 */
namespace ET
{
    public class TestEntity : Entity { }
}

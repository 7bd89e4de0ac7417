namespace ET
{
}

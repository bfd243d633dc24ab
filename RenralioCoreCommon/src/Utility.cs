namespace Renralio.Utility
{
}

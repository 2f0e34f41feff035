/// <summary>
/// The scripts' shared namespace; nothing of it is in use yet.
/// </summary>
namespace MyUtil
{
}

// The widgets' "using milaTor.Core;" names this namespace; nothing of it is used.
namespace milaTor.Core
{
}

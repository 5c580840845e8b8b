// Namespaces that files import while using no type of them.

namespace Jalrinor.Cs.Logger
{
}

namespace Jalrinor.Storage
{
}

namespace Jalrinor.Tool
{
}

namespace Jalrinor.Common
{
}

namespace Privedex.Utils
{
}

// Namespaces that Updatefeld.cs and MyListView.cs name in a using; nothing in them is used.
namespace DE.Ralmebex.Misc
{
}

namespace DE.Ralmebex.Extensions.System
{
}

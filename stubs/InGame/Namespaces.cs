// Stand-in for outside namespaces the game only imports and never uses (Heyzap, GDGeek, socket.io client, Extensity, HighlightingSystem, Curvy DevTools extensions); in the game assembly, since an empty namespace does not cross assemblies.
namespace Heyzap { }
namespace GDGeek { }
namespace Socket.Quobject.SocketIoClientDotNet.Client { }
namespace AssemblyCSharp { }
namespace Extensity.NumberExt { }
namespace HighlightingSystem { }
namespace FluffyUnderware.DevTools.Extensions { }

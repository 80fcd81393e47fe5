// The project's own namespaces that some files import but that hold nothing used.
namespace milaTor.RaceGame { }
namespace milaTor.ABTest { }
namespace milaTor.Localization { }
namespace milaTor.EnginEvent { }

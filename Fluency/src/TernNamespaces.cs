// Namespaces of the TE Edit control that some files import without using anything from them
// (the control's stand-in is stubs/TernEdit, namespace SubSystems.TE.Tern).
namespace Tern { }
namespace tern.lib { }
namespace tern.Logging { }
namespace tern.Response { }
namespace tern.util { }
namespace tern.Utility { }
namespace TernControl { }
namespace TERNLanguages { }
namespace WSTLib { }

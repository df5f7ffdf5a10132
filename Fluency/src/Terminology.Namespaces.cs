// Namespaces of the terminology and web-resource code that using lines import but that hold
// nothing here: the look-ups live in Form1 (namespace Fluency), the browser tabs use WebBrowser.
namespace ChromiumCEF { }
namespace ExtendedInfo { }
namespace Wordnik { }

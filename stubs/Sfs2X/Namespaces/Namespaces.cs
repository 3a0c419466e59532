// Stand-in for the SmartFox client library (and Boomlagoon.JSON): empty declarations of the namespaces that the scripts' using lines name.
namespace Sfs2X.Util { internal class NamespaceMarker { } }
namespace Sfs2X.Logging { internal class NamespaceMarker { } }
namespace Sfs2X.Routing { internal class NamespaceMarker { } }
namespace Sfs2X.Bitswarm { internal class NamespaceMarker { } }
namespace Sfs2X.Login { internal class NamespaceMarker { } }
namespace Sfs2X.Exceptions { internal class NamespaceMarker { } }
namespace Sfs2X.Entities.Match { internal class NamespaceMarker { } }
namespace Sfs2X.Entities.Variables { internal class NamespaceMarker { } }
namespace Sfs2X.Requests.Buddylist { internal class NamespaceMarker { } }
namespace Sfs2X.Requests.Game { internal class NamespaceMarker { } }
namespace Boomlagoon.JSON { internal class NamespaceMarker { } }

// Stand-in: namespaces of vvvv that 002 names in its usings and uses nothing from.
namespace VVVV.Utils.VColor { }
namespace VVVV.Utils.VMath { }
namespace VVVV.NodeLoader { }

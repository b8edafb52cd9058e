// Stand-in for the MiniJSON plug-in: the scripts import its namespace and use nothing from it.
namespace MiniJSON {}

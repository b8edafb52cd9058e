// Stand-in for the Prime31 RestKit plug-in: the scripts import its namespace and use nothing from it.
namespace P31RestKit {}

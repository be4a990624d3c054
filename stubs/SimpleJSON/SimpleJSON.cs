// Stand-in for SimpleJSON: src only imports the namespace (NetWorkManager uses none of its types).
namespace SimpleJSON { }

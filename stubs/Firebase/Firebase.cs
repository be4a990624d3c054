// Stand-in for the Firebase Unity SDK: src only imports these namespaces (FCM_Manager declares no members),
// so nothing more is declared.
namespace Firebase { }
namespace Firebase.Analytics { }
namespace Firebase.Unity.Editor { }

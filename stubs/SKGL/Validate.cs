// Stand-in for the SKGL serial key library, written for this project with only the members the
// licence windows call. Its key check always refuses: IsValid is false for every key. No key is
// ever made.
namespace SKGL
{
    public class Validate
    {
        public string secretPhase;
        public string Key;

        public bool IsValid
        {
            get { return false; }
        }
    }
}

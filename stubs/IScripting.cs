// Stand-in for the IScripting library: the type of dk.g's field "script" and ap's converter script, with the one member ap calls.
namespace IScripting
{
    public interface IScript
    {
        void Release();
    }
}

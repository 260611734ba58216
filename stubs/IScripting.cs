// Stand-in for the IScripting library: the only use is the type of dk.g's field "script".
namespace IScripting
{
    public interface IScript
    {
    }
}

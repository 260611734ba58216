// the state of the log window dk.g (its field "state")
internal sealed class an
{
    internal enum av
    {
        cu
    }
}

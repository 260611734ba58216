// The obfuscated type "an": the only use is dk.g's field "state" (an.av.cu).
internal sealed class an
{
    internal enum av
    {
        cu
    }
}

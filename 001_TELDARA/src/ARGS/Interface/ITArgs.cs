/*
 * Contracts for carrying one or two typed, settable argument values.
 */
namespace TELDARA.ARGS.Interface
{
    public interface ITArgs<T>
    {
        T Arg1 { get; set; }
    }

    public interface ITArgs<T, K>
    {
        T Arg1 { get; set; }
        K Arg2 { get; set; }
    }
}

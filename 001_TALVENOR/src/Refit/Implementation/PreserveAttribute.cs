// The [Preserve] that the checked-in Generated.cs imports; Refit 14 no longer emits this namespace.
namespace TALVENORRefitInternalGenerated
{
    sealed class PreserveAttribute : System.Attribute { }
}

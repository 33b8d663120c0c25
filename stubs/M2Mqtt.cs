// Stand-in for the M2Mqtt package (uPLibrary.Networking.M2Mqtt), which NuGet does not serve
// here. ConnectionDetail.cs names its two namespaces in using directives and calls none of its
// members, so declaring the inner namespace is all it needs: that makes both namespaces exist.
namespace uPLibrary.Networking.M2Mqtt.Messages
{
}

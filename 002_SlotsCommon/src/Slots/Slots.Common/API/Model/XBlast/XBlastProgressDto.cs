/*
 * Unchanging record of progress against a target, with an identifying string; the values are set
 * only through the constructor.
 */
namespace Slots.Common.API.Model.XBlast
{
    public class XBlastProgressDto
    {
        public double Progress { get; }
        public double Target { get; }
        public string Guid { get; }

        public XBlastProgressDto(double progress, double target, string guid)
        {
            Progress = progress;
            Target = target;
            Guid = guid;
        }
    }
}

/*
 * Builds a read-only managed view of a native Resi encoder profile from a pointer: the id and
 * format C strings go through StringMarshalling, the numeric fields are taken as they are, and the
 * interlaced field becomes a bool. All values are read in the constructor, so the pointer is
 * dereferenced only during that call.
 */
using ProPresenterCore.ProCore.Interop.Utility;

namespace ProPresenterCore.ProCore.Interop.Resi.Types
{
    public class EncoderProfile
    {
        public string Id { get; }
        public string Format { get; }
        public uint Resolution { get; }
        public float FrameRate { get; }
        public bool Interlaced { get; }
        public float VideoBitRate { get; }
        public uint VideoBufSize { get; }
        public uint VideoMinRate { get; }
        public uint VideoMaxRate { get; }
        public uint Gop { get; }
        public uint SegmentSize { get; }

        public unsafe EncoderProfile(ProResiEncoderProfile.__Internal* encoderProfilePtr)
        {
            this.Id = StringMarshalling.StringFromCString(encoderProfilePtr->id);
            this.Format = StringMarshalling.StringFromCString(encoderProfilePtr->format);
            this.Resolution = encoderProfilePtr->resolution;
            this.FrameRate = encoderProfilePtr->frameRate;
            // Any non-zero native value gives true; only 0 gives false.
            this.Interlaced = (encoderProfilePtr->interlaced != 0);
            this.VideoBitRate = encoderProfilePtr->videoBitRate;
            this.VideoBufSize = encoderProfilePtr->videoBufSize;
            this.VideoMinRate = encoderProfilePtr->videoMinRate;
            this.VideoMaxRate = encoderProfilePtr->videoMaxRate;
            this.Gop = encoderProfilePtr->gop;
            this.SegmentSize = encoderProfilePtr->segmentSize;
        }
    }
}

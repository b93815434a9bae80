/*
 * Checks that ResourceUpdateInfo.FromNative reads the type field of a native update record and
 * returns the matching managed kind with its fields, or null for a type it does not recognize.
 * Each typed record is built on the stack and cast to the base ProResourceUpdateInfo.__Internal
 * pointer before the call. The AutoAdvance type comes back as AutoAdvancedUpdateInfo and the
 * SlideOnStageDisplayOnly type as SlideOnStageOnlyUpdateInfo.
 */
using System;
using ProPresenterCore.ProCore.Interop;
using Xunit;

namespace ProCore.Interop.Tests
{
    public unsafe class ResourceUpdateInfoTests
    {
        [Fact]
        public void EachUpdateTypeIsReadIntoItsOwnKind()
        {
            var build = new ProSlideBuildIndexUpdateInfo.__Internal { type = ProResourceUpdateType.SlideBuildIndex, buildIndex = 3 };
            // willAutoAdvance is the number 1 and must read as true; progress and remaining time
            // carry over as floats.
            var autoAdvance = new ProAutoAdvanceUpdateInfo.__Internal { type = ProResourceUpdateType.AutoAdvance, willAutoAdvance = 1, progress = 0.25f, timeRemaining = 4.5f };
            var stageOnly = new ProSlideOnStageDisplayOnlyUpdateInfo.__Internal { type = ProResourceUpdateType.SlideOnStageDisplayOnly, stageOnly = 1 };
            // The timer update points to a separate trigger address record instead of embedding
            // one, so this local must stay alive while FromNative reads through updatingTrigger.
            var trigger = new ProTriggerAddress.__Internal { handle = 11 };
            var timer = new ProTimerUpdateInfo.__Internal { type = ProResourceUpdateType.Timer, updatingTrigger = new IntPtr(&trigger) };

            var buildInfo = Assert.IsType<SlideBuildIndexUpdateInfo>(ResourceUpdateInfo.FromNative((ProResourceUpdateInfo.__Internal*) &build));
            var autoAdvanceInfo = Assert.IsType<AutoAdvancedUpdateInfo>(ResourceUpdateInfo.FromNative((ProResourceUpdateInfo.__Internal*) &autoAdvance));
            var stageOnlyInfo = Assert.IsType<SlideOnStageOnlyUpdateInfo>(ResourceUpdateInfo.FromNative((ProResourceUpdateInfo.__Internal*) &stageOnly));
            var timerInfo = Assert.IsType<TimerUpdateInfo>(ResourceUpdateInfo.FromNative((ProResourceUpdateInfo.__Internal*) &timer));

            Assert.Equal((ProResourceUpdateType.SlideBuildIndex, 3), (buildInfo.UpdateType, buildInfo.BuildIndex));
            Assert.Equal((ProResourceUpdateType.AutoAdvance, true, 0.25f, 4.5f), (autoAdvanceInfo.UpdateType, autoAdvanceInfo.WillAutoAdvance, autoAdvanceInfo.Progress, autoAdvanceInfo.TimeRemaining));
            Assert.Equal((ProResourceUpdateType.SlideOnStageDisplayOnly, true), (stageOnlyInfo.UpdateType, stageOnlyInfo.StageOnly));
            // The handle 11 is reached through the pointer stored in updatingTrigger.
            Assert.Equal((ProResourceUpdateType.Timer, 11ul), (timerInfo.UpdateType, timerInfo.Trigger.Handle.RawValue));
        }

        [Fact]
        public void AnUnknownUpdateTypeGivesNull()
        {
            // Casting 99 gives a type value that FromNative must treat as unknown, returning null
            // rather than throwing.
            var native = new ProResourceUpdateInfo.__Internal { type = (ProResourceUpdateType) 99 };

            Assert.Null(ResourceUpdateInfo.FromNative(&native));
        }
    }
}

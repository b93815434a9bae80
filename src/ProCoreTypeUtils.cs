/*
 * Defines the enumerations and native callback signatures shared across the ProCore interop layer:
 * screen and layer identifiers, result codes, render limits, chord notation, resource and timer
 * states, HTTP request shapes, Resi streaming status, screen capture and audio device kinds. Most
 * enums use implicit sequential numbering, so inserting a member in the middle shifts every later
 * value, and after an explicit value the following members continue counting from it. Three
 * delegates carry Cdecl function-pointer attributes so they can be handed to native code as
 * callbacks.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ProPresenterCore.ProCore.Interop
{
    /// <summary>
    /// Bit flags: All is Audience | Stage = 1 | 2 = 3, and None (0) means no screen; test
    /// membership with a bitwise AND rather than equality, since a combined value equals neither
    /// single flag.
    /// </summary>
    [Flags]
    public enum ProScreenType : uint
    {
        None = 0,
        Audience = 1 << 0,
        Stage = 1 << 1,
        All = Audience | Stage
    }

    /// <summary>
    /// Several names alias one value (VideoInput, Live and UserLayerBegin are all 0), so ToString
    /// or a switch on the value cannot tell the aliases apart. Begin/End pairs are half-open: user
    /// layers are 0 through 8 because UserLayerEnd equals InternalLayerBegin (9), internal layers
    /// are 9 through 15, and InternalLayerEnd equals LayerCount (16).
    /// </summary>
    public enum ProLayerIndex : int
    {
        Invalid = -1,

        UserLayerBegin = 0,
        VideoInput = 0,
        Live = 0,
        PresentationBackground = 1,
        Background = 1,
        PresentationForeground = 2,
        Slide = 2,
        AnnouncementsBackground = 3,
        AnnouncementsForeground = 4,
        Props = 5,
        Messages = 6,
        Music = 7,
        SoundEffects = 8,
        UserLayerEnd = 9,

        InternalLayerBegin = 9,
        LookMask = 9,
        StageDisplay = 10,
        Inspector = 11,
        Look = 12,
        Utility = 13,
        TestPattern = 14,
        VideoInputPreview = 15,
        InternalLayerEnd = 16,

        LayerCount = 16
    };

    /// <summary>
    /// Composite (-1) sits outside the 1 to 6 run of individual layers, and no member has value 0,
    /// so default(ProSlideElementLayer) has no name.
    /// </summary>
    public enum ProSlideElementLayer
    {
        Composite = -1,

        Under = 1,
        ContentMask = 2,
        StageFlash = 3,
        Segment = 4,
        Over = 5,
        TextReveal = 6
    };

    public enum ProContentDestination
    {
        Global = 0,
        Announcements = 1,

        /// <summary>
        /// Count equals the number of destinations listed above it and is not itself a destination.
        /// </summary>
        Count = 2
    }

    public enum ProSupportFileType
    {
        StageDisplay,
        Timers,
        Props,
        Messages
    }

    public enum ProNetworkEndpointType : int
    {
        kProNetworkEndpointRemote,
        kProNetworkEndpointStage,
        kProNetworkEndpointWebMessage,
        kProNetworkEndpointNetworkAPI,
    }

    /// <summary>
    /// Success, Duplicate and NoEffect are the only values at or above zero and every other code is
    /// negative, so a sign test separates the two groups; UnknownError sits far below the numbered
    /// errors.
    /// </summary>
    public enum ProResult
    {
        Success = 0,
        Duplicate = 1,
        NoEffect = 2,

        InvalidArgument = -1,
        OutOfMemory = -2,
        AccessDenied = -3,
        BadData = -4,
        NotFound = -5,
        Timeout = -6,
        InvalidFile = -7,
        WrongThread = -8,
        NoGraphicsDevice = -9,
        InsufficientDiskSpace = -10,

        UnknownError = -1000000000
    }

    /// <summary>
    /// Int is pinned to 0 and the rest follow as 1 to 4, so URL is 4.
    /// </summary>
    public enum ProEffectVariableType
    {
        Int = 0,
        Float,
        Color,
        Direction,
        URL
    }

    /// <summary>
    /// Members may share a value (MaxVideoModes and MaxAudioChannels are both 64);
    /// MaxPlaceholderScreenDimension is (1 &lt;&lt; 14) - 1 = 16383, so a placeholder side ranges
    /// from 1 to 16383 inclusive.
    /// </summary>
    public enum ProRenderConstant
    {
        MaxVideoModes = 64,
        MaxAudioChannels = 64,
        MaxAudioFormats = 32,
        MaxEffectVariables = 32,

        MaxProScreensInWorkspace = 8,

        MinPlaceholderScreenDimension = 1,
        MaxPlaceholderScreenDimension = (1 << 14) - 1
    }

    /// <summary>
    /// Twenty-one spellings, each natural preceded by its flat and followed by its sharp, from Ces
    /// (0) to Bis (20); enharmonic pairs such as Cis and Des stay distinct values, so equality
    /// compares spelling, not pitch.
    /// </summary>
    public enum ProChordNote
    {
        Ces,
        C,
        Cis,
        Des,
        D,
        Dis,
        Ees,
        E,
        Eis,
        Fes,
        F,
        Fis,
        Ges,
        G,
        Gis,
        Aes,
        A,
        Ais,
        Bes,
        B,
        Bis
    }

    public enum ProChordScale
    {
        Major,
        Minor
    }

    public enum ProChordNotationStyle
    {
        Chord,
        NashvilleNumber,
        RomanNumeral,
        Solfege
    }

    public enum ProMessageType
    {
        Info,
        Warning,
        Error
    }

    #region class  ProCoreRenderStatsLevel

    public enum ProCoreRenderStatsLevel
    {
        Normal = 0, Advanced
    };

    #endregion

    public enum ProCoreRenderMode
    {
        GL = 0,
        Metal = 1,
        DirectX = 2
    }

    #region class  ProResourceType

    public enum ProResourceType
    {
        Media,
        Slide,
        TestPattern,
        AudienceLook,
        Timer,
        Message,
        AudioInput
    };

    #endregion

    #region class  ProResourceState

    public enum ProResourceState
    {
        Prerolling, // resource is waiting to be loaded
        Activated, // resource is ready for use
        Updated, // a resource property has been updated
        Deactivated, // resource should be released
        Released // resource has been released
    };

    #endregion

    #region class  ProResourceUpdateType

    public enum ProResourceUpdateType
    {
        // Media, and Slide resources
        SlideBuildIndex, // currentBuildIndex
        Timer,
        AutoAdvance, // floatData, one of: -1, 0, or [0, inf) (with 0 disabling auto-advance)
        SlideOnStageDisplayOnly // floatData, enable or disable slide content on only stage displays: 0 or 1
    }

    #endregion

    #region class  ProTimerActionType

    /// <summary>
    /// None is last (5), so default(ProTimerActionType) is Start, not None; a field left unset
    /// reads as Start unless None is assigned explicitly.
    /// </summary>
    public enum ProTimerActionType
    {
        Start,
        Stop,
        Reset,
        ResetAndStart,
        StopAndReset,
        None
    };

    #endregion
    
    public enum ProHTTPRequestMethod
    {
        GET,
        POST
    }
    
    public enum ProHTTPContentType
    {
        None,
        Json,
    }
    
    public enum ProHTTPResponseStatusCode
    {
        Success,
        Malformed,
        NotAuthorized,
        NotFound,
        InternalError,
        NotImplemented
    }

    /// <summary>
    /// The uint result is returned to the native caller. As with any delegate turned into a native
    /// function pointer, the delegate instance must stay referenced while native code can call it,
    /// or the garbage collector may reclaim it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate uint ProHTTPRequestCallback(IntPtr userData, IntPtr requestData, IntPtr responseData);

    /// <summary>
    /// The identifier arrives as a null-terminated ANSI string and is marshaled into a managed
    /// String before the callback body runs.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate uint ProSelectItemCallback(ProDataRequestSource source, ProDataRequestIdentifierType type, [MarshalAs(UnmanagedType.LPStr)] String identifier);

    /// <summary>
    /// Same shape as ProSelectItemCallback plus a data pointer that stays an unmarshaled IntPtr.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate uint ProRequestCueDataCallback(ProDataRequestSource source, ProDataRequestIdentifierType type, [MarshalAs(UnmanagedType.LPStr)] String identifier, IntPtr data);

    public enum ProImageRequestTransferType
    {
        kProImageRequestTransferCurrentSlide,
        kProImageRequestTransferNextSlide,
        kProImageRequestTransferChordChart
    }

    public enum ProDataTransferType
    {
        ClientImage = 0
    }

    /// <summary>
    /// Presentation is pinned to 1, making Playlist 2, PlaylistItem 3 and MediaPlaylist 4; 0 has no
    /// name.
    /// </summary>
    public enum ProDataRequestSource
    {
        Presentation = 1,
        Playlist,
        PlaylistItem,
        MediaPlaylist
    }

    public enum ProDataRequestIdentifierType
    {
        Unknown,
        ID,
        Index,
        Name
    }
    
    public enum ProMigrationType
    {
        Presentation = 0,
        Template,
        Prop,
        Clock,
        StageDisplay,
        Playlist,
    }
    
    public enum ProForegroundMediaAudioBehavior
    {
        DoNothing = 0,
        ClearAlways,
        ClearIfAudio,
        PauseAlways,
        PauseIfAudio
    }

    public enum ProPlaylistSourceType
    {
        MediaBin,
        AudioBin
    }

    public enum ProResiStreamState
    {
        Starting,
        StartCheck,
        Started,
        StartError,
        Stopping,
        StopCheck,
        Stopped,
        StopError,
        Unknown
    }

    /// <summary>
    /// Powers of two, so several errors combine in one value: CentralStartError | NetworkOffline is
    /// 1 | 128 = 129; check each with HasFlag or a bitwise AND.
    /// </summary>
    [System.Flags]
    public enum ProResiErrorCode : uint
    {
        None = 0,
        CentralStartError = 1,
        FolderStartError = 2,
        UnknownStartError = 4,
        CentralStopError = 8,
        FolderStopError = 16,
        UnknownStopError = 32,
        DestinationGroupInUse = 64,
        NetworkOffline = 128,
        Unknown = 256,
        DestinationGroupDeleted = 512
    }

    public enum ProResiAccountStatus
    {
        Active,
        InValid,
        InActive,
        Unknown
    }

    public enum ProResiUploadHealth
    {
        Healthy,
        Warning,
        Error,
        Unknown
    }

    public enum ProResiTransferType
    {
        kProResiTransferProcessStart,
        kProResiTransferProcessStop,
        kProResiTransferStreamStart,
        kProResiTransferStreamStop,
        kProResiTransferEncoderProfiles,
        kProResiTransferDestinationGroups,
        kProResiTransferAboutInfo,
        kProResiTransferEventStatus,
        kProResiTransferBeginUpdateReady,
        kProResiTransferPluginRemovalReady
    }

    public enum ProScreenCaptureCodec
    {
        H264,
        H264Software,
        H265,
        H265Software,
        PRORES422PROXY,
        PRORES422LT,
        PRORES422,
        PRORES422HQ,
        PRORES4444,
        PRORES4444XQ,
        HAP,
        HAPAlpha,
        HAPQ,
        HAPQAlpha,
        Notch
    }

    public enum ProScreenCaptureState
    {
        Inactive,
        Active,
        Caution,
        Error
    }

    public enum ProScreenCaptureStreamStatus
    {
        Inactive,
        Connecting,
        Connected,
        ConnectionFailed,
        Reconnecting,
        ConnectionDropped
    }

    public enum ProScreenCaptureDiskStatus
    {
        OK,
        Low,
        Critical
    }

    public enum ProAudioDeviceType
    {
        Unknown,
        AudioUnit,
        WaveOut,
        ASIO,
        SDI,
        NDI,
        AVFoundation
    }

    /// <summary>
    /// Unknown is -1, so Int is 0 and Float is 1; a default value of 0 therefore reads as Int
    /// rather than Unknown.
    /// </summary>
    public enum ProAudioFormatType
    {
        Unknown = -1,
        Int,
        Float
    }

    /// <summary>
    /// Unknown is -1, so the default value 0 reads as LeadingSidebar.
    /// </summary>
    public enum ProRenderViewType
    {
        Unknown = -1,
        LeadingSidebar,
        Inspector,
        VideoInputBin,
        VideoInputPreferenceTab
    }

    public enum ProDeviceType
    {
        VideoOutput,
        AudioOutput,
        VideoInput,
        AudioInput,
    }
}

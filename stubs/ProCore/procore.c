/*
 * Stand-in for ProCore.dll, the native rendering engine that the library wraps.
 *
 * It is not a renderer. It exports every entry point that the DllImports under src/ name, with
 * the parameter lists those imports declare, so that the library's own code can run without the
 * engine: an instance call answers success and changes nothing beyond its out-parameters, an
 * enumeration finds nothing, and trigger handles, transfer buffers, analytic events and chord
 * transposition do their part for real. The test build compiles it with the machine's C
 * compiler.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#if defined(_WIN32)
#define PRO_EXPORT __declspec(dllexport)
#else
#define PRO_EXPORT __attribute__((visibility("default")))
#endif

typedef int32_t ProResult;
#define PRO_SUCCESS 0
#define PRO_OUT_OF_MEMORY (-2)

/* Sizes of the records that the library lays out in ProCoreInstanceCreateInfo.__Internal and
 * ProCoreInstanceBase.__Internal: the instance keeps a copy of its create info. */
#define PRO_CREATE_INFO_SIZE 288
#define PRO_INSTANCE_SIZE 296

typedef struct
{
    const char* key;
    const char* value;
} ProAnalyticProperty;

typedef void (*ProAnalyticCallback)(const char* eventName, const ProAnalyticProperty* fields, int32_t fieldCount, void* userData);

typedef struct
{
    uint32_t startIndex;
    uint32_t endIndex;
} ProSuperscriptRange;

typedef struct
{
    uint32_t rangeCount;
    ProSuperscriptRange ranges[4];
} ProSuperscriptRangeData;

/* ProChordNote, in the order of the managed enum. */
enum { Ces, C, Cis, Des, D, Dis, Ees, E, Eis, Fes, F, Fis, Ges, G, Gis, Aes, A, Ais, Bes, B, Bis };
enum { Major, Minor };
enum { Chord, NashvilleNumber, RomanNumeral, Solfege };

static uint64_t lastTriggerHandle;

/* Semitones above C of each ProChordNote. */
static const int noteSemitones[] = { 11, 0, 1, 1, 2, 3, 3, 4, 5, 4, 5, 6, 6, 7, 8, 8, 9, 10, 10, 11, 0 };

static const char* const sharpNames[] = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };
static const char* const flatNames[] = { "C", "Db", "D", "Eb", "E", "F", "Gb", "G", "Ab", "A", "Bb", "B" };

/* Keys spelled with flats: the flat notes, F major, and the minor keys from D to F. */
static int usesFlats(int note, int scale)
{
    if (note == Ces || note == Des || note == Ees || note == Fes || note == Ges || note == Aes || note == Bes)
    {
        return 1;
    }

    return scale == Minor ? (note == D || note == G || note == C || note == F) : note == F;
}

/* Reads a note name such as "A", "F#" or "Bb" at text; returns its length, or 0 when there is
 * none. */
static int readNote(const char* text, int* semitone)
{
    static const int letterSemitones[] = { 9, 11, 0, 2, 4, 5, 7 };

    if (*text < 'A' || *text > 'G')
    {
        return 0;
    }

    *semitone = letterSemitones[*text - 'A'];
    if (text[1] == '#')
    {
        *semitone = (*semitone + 1) % 12;
        return 2;
    }

    if (text[1] == 'b')
    {
        *semitone = (*semitone + 11) % 12;
        return 2;
    }

    return 1;
}

static void append(char* out, size_t* used, size_t capacity, const char* text, size_t length)
{
    while (length-- > 0 && *used + 1 < capacity)
    {
        out[(*used)++] = *text++;
    }
}

PRO_EXPORT ProResult proCreateInstance(const void* createInfo, const char* installPath, void** proCore)
{
    uint8_t* instance = calloc(1, PRO_INSTANCE_SIZE);
    if (instance == NULL)
    {
        return PRO_OUT_OF_MEMORY;
    }

    if (createInfo != NULL)
    {
        memcpy(instance, createInfo, PRO_CREATE_INFO_SIZE);
    }

    *proCore = instance;
    return PRO_SUCCESS;
}

PRO_EXPORT void proDestroyInstance(void* instance)
{
    free(instance);
}

PRO_EXPORT ProResult proEnumerateDevices(void* instance, int32_t deviceType, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proAddDeviceChangedCallback(void* instance, int32_t deviceType, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proRemoveDeviceChangedCallback(void* instance, int32_t deviceType, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proEnumerateClockSources(void* instance, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proSetClockSource(void* instance, void* clockSourceData, int32_t clockSourceDataSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proAddClockSourceChangedCallback(void* instance, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proRemoveClockSourceChangedCallback(void* instance, void* userData)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerWorkspace(void* instance, uint64_t handle, void* serializedWorkspace, int32_t serializedWorkspaceSize, void* clientData)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proShowOutputs(void* instance, uint32_t screenTypes)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proHideOutputs(void* instance, uint32_t screenTypes)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proShowIdentificationOverlay(void* instance, const char* renderID)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proHideIdentificationOverlays(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proIdentifyOutputs(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proIdentifyScreens(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proIdentifyLook(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proDisableIdentification(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proSendStageMessage(void* instance, const char* stageMessage)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proHideStageMessage(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT void* proCreateRenderView(void* instance, int32_t type, void* parentView)
{
    return NULL;
}

PRO_EXPORT ProResult proDestroyRenderView(void* instance, void* view)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proSetSidebarPreviewScreenID(void* instance, void* screenID)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proSetForegroundMediaAudioBehavior(void* instance, int32_t contentDestination, int32_t foregroundMediaAudioBehavior)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proEnumerateAvailableCodecs(void* instance, void* callback, void* userData)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proStartScreenCapture(void* instance, void* serializedStream, int32_t serializedSize, int32_t* errorCode)
{
    *errorCode = 0;
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proStopScreenCapture(void* instance, void* streamID)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proStopLocalScreenCapture(void* instance, void* streamID)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiSetPreserveFiles(void* instance, uint32_t shouldPreserve)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiSetProcessLocation(void* instance, const char* location)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiSetAccessToken(void* instance, const char* token)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiBeginPluginRemoval(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiBeginUpdate(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiEndUpdate(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiRefreshDestinationGroups(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiAbortRemoteStream(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiPrepareForShutdown(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiAbortFileUpload(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiEnumerateEncoderProfiles(void* instance, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proResiEnumerateDestinationGroups(void* instance, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proUpdateAudioSettings(void* instance, void* serializedSettingsDocument, int32_t serializedSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proUpdateAudioInputs(void* instance, void* serializedInputsDocument, int32_t serializedSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proStartMonitoringAudioInput(void* instance, int32_t inputIndex)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proStopMonitoringAudioInput(void* instance, int32_t inputIndex)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proUpdateClearGroups(void* instance, void* serializedClearGroupsDocument, int32_t serializedSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proStartMonitoringVideoInputAudio(void* instance, int32_t inputIndex)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proStopMonitoringVideoInputAudio(void* instance, int32_t inputIndex)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proPreviewVideoInput(void* instance, int32_t inputIndex)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proUpdateVideoInputs(void* instance, void* serializedInputsDocument, int32_t serializedSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proUpdateNDIFinderSettings(void* instance, void* settings)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proLinkAction(void* instance, void* protoDataIn, int32_t bytesIn)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proLinkActionRegisterCallback(void* instance, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT uint64_t proAcquireTriggerHandle(void* instance)
{
    return __atomic_add_fetch(&lastTriggerHandle, 1, __ATOMIC_SEQ_CST);
}

PRO_EXPORT ProResult proTriggerActivateWithHandle(void* instance, uint64_t handle)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerActivateWithId(void* instance, int32_t clientId, double renderTime)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerPrerollAction(void* instance, uint64_t handle, int32_t clientId, void* actionBuffer, int32_t actionSize, void* triggerOptionsBuffer, int32_t triggerOptionsSize, void* clientData)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerPrerollCue(void* instance, uint64_t handle, int32_t clientId, void* cueBuffer, int32_t cueSize, void* triggerOptionsBuffer, int32_t triggerOptionsSize, void* clientData)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerTestPattern(void* instance, uint64_t handle, void* clientData)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerClearLayerAction(void* instance, int32_t contentDestination, int32_t layerIndex)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerClearSlotAction(void* instance, int32_t contentDestination, int32_t layerIndex, void* slotID)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerClearAllAction(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerBuildIndex(void* instance, uint64_t trigger, void* slideID, int32_t buildIndex)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerSlideElementUpdate(void* instance, uint64_t trigger, void* slideID, void* elementID)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerSlideOnStageOnlyAction(void* instance, uint32_t stageOnly)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proTriggerLogo(void* instance, uint64_t handle, void* actionBuffer, int32_t actionSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetStartListener(void* instance, uint16_t* port)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetStopListener(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetSetServiceConfig(void* instance, void* config)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetSetWSCallbacks(void* instance, void* userData, void* connectedCallback, void* disconnectedCallback, void* messageCallback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetWSCloseClient(void* instance, uint64_t clientHandle)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetWSSendClient(void* instance, uint64_t clientHandle, void* messageData)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetSendNetworkAPIMessage(void* instance, void* messageData)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetSetNetworkMessageData(void* instance, void* messageData, int32_t packetSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proNetSetConfigurationData(void* instance, void* configurationData, int32_t configurationDataSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proMigrateDocument(void* instance, const char* oldFilePath, const char* newFilePath, int32_t migrationType)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proGetMediaMetadata(void* instance, void* metadataRequestInfo, int32_t metadataRequestInfoSize, uint32_t isImport, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proGetPreviewSnapshot(void* instance, int32_t previewType, int32_t thumbnailWidth, int32_t thumbnailHeight, void* cropInsets, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proEnumerateAvailableNDIModes(void* instance, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proEnumerateAvailableTransitions(void* instance, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proEnumerateAvailableEffects(void* instance, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proGenerateTransitionImages(void* instance, void* transitionData, int32_t packetSize, void* srcImageA, void* srcImageB, int32_t width, int32_t height, int32_t frameCount, void* userData, void* callback)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proEnableWatermark(void* instance, void* imageData, int32_t imageWidth, int32_t imageHeight, void* textData, int32_t textWidth, int32_t textHeight)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proDisableWatermark(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proSetOnScreenStatsVisible(void* instance, uint32_t isVisible)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proSetBlackmagicRenderGroupEnable(void* instance, uint32_t isEnabled)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proInspectAction(void* instance, void* actionBuffer, int32_t actionBufferSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proControlTransport(void* instance, int32_t layerIndex, void* actionBuffer, int32_t actionBufferSize)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proCancelAutoAdvance(void* instance, int32_t layer)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proCreateTimecodeCapture(void* instance, const char* deviceID, int32_t numChannels, int32_t sampleChannel, float frameRate)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proDestroyTimecodeCapture(void* instance)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proGetTimecodeTime(void* instance, double* time, int32_t* state)
{
    *time = 0;
    *state = 0;
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proEnableTimecodeMonitor(void* instance, uint32_t enable)
{
    return PRO_SUCCESS;
}

PRO_EXPORT ProResult proSetTimecodeMonitorLevel(void* instance, float level)
{
    return PRO_SUCCESS;
}

/* The block belongs to the engine side, which would release it once the transfer is read; the
 * stand-in keeps every block for the life of the process. */
PRO_EXPORT void* proDataTransferAlloc(uint32_t size)
{
    return malloc(size > 0 ? size : 1);
}

PRO_EXPORT void proInitializeGPU(const char* appName)
{
}

PRO_EXPORT void proStackWalkWin(void* context, uint16_t* buffer, int32_t bufferSize)
{
    if (buffer != NULL && bufferSize > 0)
    {
        buffer[0] = 0;
    }
}

/* Hands the event straight back through the callback: its name and the byte count of the
 * serialized event as the one field. */
PRO_EXPORT void proAnalyticRecord(void* serializedEvent, int32_t serializedEventSize, ProAnalyticCallback callback, void* userData)
{
    char size[16];
    ProAnalyticProperty field = { "serializedSize", size };

    if (callback == NULL)
    {
        return;
    }

    snprintf(size, sizeof size, "%d", serializedEventSize);
    callback("analyticEvent", &field, 1, userData);
}

/* In the chord style, moves the root note and a slash bass note by the interval from the base
 * note to the target note and keeps the rest of the chord; other styles copy the chord. */
PRO_EXPORT void proChordTranspose(int32_t baseNote, int32_t baseScale, int32_t targetNote, int32_t targetScale, int32_t notationStyle, const char* originalChord, char* transposedChord, uint32_t transposedChordMaxLength, ProSuperscriptRangeData* superscriptRangeData)
{
    const char* const* names = usesFlats(targetNote, targetScale) ? flatNames : sharpNames;
    int interval = (noteSemitones[targetNote] - noteSemitones[baseNote] + 12) % 12;
    const char* text = originalChord;
    size_t used = 0;

    if (superscriptRangeData != NULL)
    {
        superscriptRangeData->rangeCount = 0;
    }

    if (transposedChord == NULL || transposedChordMaxLength == 0)
    {
        return;
    }

    while (*text != 0)
    {
        int semitone;
        int length = notationStyle == Chord && (text == originalChord || text[-1] == '/') ? readNote(text, &semitone) : 0;

        if (length > 0)
        {
            const char* name = names[(semitone + interval) % 12];
            append(transposedChord, &used, transposedChordMaxLength, name, strlen(name));
            text += length;
        }
        else
        {
            append(transposedChord, &used, transposedChordMaxLength, text++, 1);
        }
    }

    transposedChord[used] = 0;
}

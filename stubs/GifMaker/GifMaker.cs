// Stand-in for the GifMaker GIF recording library (not the real library). There is no renderer here,
// so each frame "captured from the camera" is a blank placeholder (opaque black) of the recording size;
// SaveGif encodes the frames into a real animated GIF file with the Sdcb.SimdCodecs.Gif package.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Gif = Sdcb.SimdCodecs.Gif;

/// <summary>
/// Records camera frames while the frame loop runs (driven by this component's Update) and saves them as an
/// animated GIF. The static calls go to the GifMaker component in the world, or to a new one if there is none.
/// </summary>
public class GifMaker : MonoBehaviour
{
    /// <summary>
    /// Called just before each frame is captured.
    /// </summary>
    public delegate void StartFrameCapture();

    /// <summary>
    /// Called just after each frame is captured.
    /// </summary>
    public delegate void EndFrameCapture();

    /// <summary>
    /// Called once the GIF file is written.
    /// </summary>
    public delegate void SaveComplete();

    /// <summary>
    /// What to record: the camera, seconds between two frames, the screen area, and the size of each frame.
    /// </summary>
    public class GifRecordOptions
    {
        public Camera camera;
        public float interval;
        public Rect rect;
        public int width;
        public int height;
        public StartFrameCapture onStartFrameCapture;
        public EndFrameCapture onEndFrameCapture;

        public GifRecordOptions(Camera camera, float interval, Rect rect, int width, int height, StartFrameCapture onStartFrameCapture, EndFrameCapture onEndFrameCapture)
        {
            this.camera = camera;
            this.interval = interval;
            this.rect = rect;
            this.width = width;
            this.height = height;
            this.onStartFrameCapture = onStartFrameCapture;
            this.onEndFrameCapture = onEndFrameCapture;
        }
    }

    /// <summary>
    /// How to save: the file path, how many times the GIF plays (0 = forever), a playback speed factor
    /// (1 = as recorded), the seconds each frame is shown, and the callback once the file is written.
    /// </summary>
    public class GifEncodeOptions
    {
        public string filePath;
        public int repeat;
        public float speed;
        public float frameDelay;
        public SaveComplete onSaveComplete;

        public GifEncodeOptions(string filePath, int repeat, float speed, float frameDelay, SaveComplete onSaveComplete)
        {
            this.filePath = filePath;
            this.repeat = repeat;
            this.speed = speed;
            this.frameDelay = frameDelay;
            this.onSaveComplete = onSaveComplete;
        }
    }

    static GifMaker s_instance;

    // The recording in progress (null when none), the time of its next frame, and the frames of the last recording.
    GifRecordOptions m_recordOptions;
    float m_nextCaptureTime;
    readonly List<byte[]> m_frames = new List<byte[]>();
    int m_frameWidth;
    int m_frameHeight;

    // Saves asked for, written on the next Update: the options and the frames (with their size) they were given.
    readonly Queue<(GifEncodeOptions options, List<byte[]> frames, int width, int height)> m_pendingSaves = new Queue<(GifEncodeOptions, List<byte[]>, int, int)>();

    static GifMaker Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = new GameObject("GifMaker").AddComponent<GifMaker>();
            return s_instance;
        }
    }

    void Awake()
    {
        if (s_instance == null)
            s_instance = this;
    }

    /// <summary>
    /// Starts a new recording (the frames of the last one are dropped): a frame now, then one every interval.
    /// </summary>
    public static void StartRecord(GifRecordOptions options)
    {
        GifMaker maker = Instance;
        maker.m_frames.Clear();
        maker.m_frameWidth = options.width;
        maker.m_frameHeight = options.height;
        maker.m_recordOptions = options;
        maker.m_nextCaptureTime = Time.time;
        maker.CaptureFrame();
    }

    /// <summary>
    /// Ends the recording; its frames stay for SaveGif.
    /// </summary>
    public static void StopRecord()
    {
        Instance.m_recordOptions = null;
    }

    /// <summary>
    /// Encodes the frames of the last recording into an animated GIF at options.filePath on the next frame,
    /// then calls options.onSaveComplete.
    /// </summary>
    public static void SaveGif(GifEncodeOptions options)
    {
        GifMaker maker = Instance;
        maker.m_pendingSaves.Enqueue((options, new List<byte[]>(maker.m_frames), maker.m_frameWidth, maker.m_frameHeight));
    }

    void Update()
    {
        if (m_recordOptions != null && Time.time >= m_nextCaptureTime)
            CaptureFrame();

        while (m_pendingSaves.Count > 0)
        {
            var save = m_pendingSaves.Dequeue();
            Encode(save.options, save.frames, save.width, save.height);
        }
    }

    void CaptureFrame()
    {
        GifRecordOptions options = m_recordOptions;
        m_nextCaptureTime += options.interval;

        if (options.onStartFrameCapture != null)
            options.onStartFrameCapture();

        // No renderer: the camera's picture is a blank opaque frame of the recording size (RGBA).
        byte[] frame = new byte[options.width * options.height * 4];
        for (int i = 3; i < frame.Length; i += 4)
            frame[i] = 255;
        m_frames.Add(frame);

        if (options.onEndFrameCapture != null)
            options.onEndFrameCapture();
    }

    void Encode(GifEncodeOptions options, List<byte[]> frames, int width, int height)
    {
        TimeSpan delay = TimeSpan.FromSeconds(options.frameDelay / options.speed);
        List<Gif.GifAnimationFrame> gifFrames = new List<Gif.GifAnimationFrame>();
        foreach (byte[] frame in frames)
            gifFrames.Add(new Gif.GifAnimationFrame(frame, delay));

        byte[] gif = Gif.GifEncoder.EncodeAnimation(gifFrames, width, height, 4, new Gif.GifEncodeOptions { LoopCount = options.repeat });
        File.WriteAllBytes(options.filePath, gif);

        if (options.onSaveComplete != null)
            options.onSaveComplete();
    }
}

/*
 * Forces stereo output. On the audio thread it averages each left/right pair of the filtered
 * buffer into outData at index i/2, a mono copy sized to the DSP buffer.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
	private void Awake()
	{
		AudioSettings.speakerMode = AudioSpeakerMode.Stereo;
		AudioSettings.GetDSPBufferSize(out this.bufferSize, out this.numBuffers);
		this.outData = new float[this.bufferSize];
	}

    private void OnAudioFilterRead(float[] data, int channels)
	{
		for (int i = 0; i < data.Length; i += channels)
		{
			this.outData[i / 2] = (data[i] + data[i + 1]) / 2f;
		}
	}

	public WaveRenderer wRenderer;
	public float[] outData;
	public bool ready;
	public int bufferSize;
	public int numBuffers;
	private float output;
}

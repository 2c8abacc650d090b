/*
 * Records the game's audio output to a 16-bit stereo 44.1 kHz WAV file under persistentDataPath.
 * OnAudioFilterRead captures samples, optionally mixes in a delayed echo, scales them by V_mnog,
 * and writes them after a 44-byte placeholder. WriteHeader later fills in the real header and
 * closes the file. RecButton alternates StartRec and SaveRec, and SaveRec also runs automatically
 * after Max_time_length seconds and hands My_Clip's samples to a WaveRenderer.
 */
using UnityEngine;
using System;
using System.IO;

public class RecordScript : MonoBehaviour
{
		/// <summary>
		/// This gain applies only to the recorded copy, not to what is heard.
		/// </summary>
		public float V_mnog = 1;
		public GameObject Obj_ButtonStop;
		public GameObject Obj_Display;
		public bool active = false;
		public float Max_time_length = 180;

		/// <summary>
		/// Forced as the output rate in Awake and written into the header, so the file's rate
		/// matches the audio.
		/// </summary>
		private int pintOutputRate = 44100;
		private string filePath;
		private int pintBufferSize; 
		private int pintNumBuffers; 
		private bool recOutput = false;
		private string fileName = "temp.wav";
		/// <summary>
		/// Size of the canonical PCM WAV header, reserved at the start of the file.
		/// </summary>
		private int headerSize = 44; 
		private bool isActive = false;

		public AudioClip My_Clip;
		public GameObject Window;
		public WaveRenderer WR;
		/// <summary>
		/// Exposes isActive, which SaveRec and LoadButton set to true.
		/// </summary>
		public bool isActive_sv {
				get {
						return isActive;
				}
				set {
						isActive = value;
				}
		}

		private FileStream fileStream;
		private AudioSource pausAudio; 

		public Texture Tex_back;
		public Texture Tex_save;
		public Texture Tex_del;
		public Texture Tex_play;
		public Texture Tex_stop;
		private float V_timer;
		private float V_time;
		private float V_vis_time_start;
		private float V_vis_time_m;
		private float V_vis_time_s;
		private bool A;


		public void StartRec ()
		{
				// Ignored while already recording, so a second call cannot reopen the file.
				if (!recOutput) { 
						V_vis_time_start = Time.time; 
						recOutput = !recOutput;
						StartWriting (filePath + "/" + fileName);
						V_timer = V_timer_max;
						V_time = Time.time;
						active = true;
				}
		}

		public void OnPress (bool pressed)
		{	
				if (pressed) {       
						RecButton ();
				}
		}

		private float V_timer_max = 180;

		void Update ()
		{
				if (recOutput) {
						float V_time = Time.time - V_vis_time_start;
						// Auto-saves once the elapsed time exceeds Max_time_length, for example
						// past 180 s with the default.
						if (V_time >  Max_time_length) {
								SaveRec ();
						} else {
								int V_vis_time_m = (int)V_time / 60;
								int V_vis_time_s = (int)V_time - V_vis_time_m * 60;
						}
				}
				if (Input.GetKeyDown (KeyCode.P)) {
						A = true;
				}
		}

		public void StopRec ()
		{
				if (recOutput) {            
						// The stream is finalized and closed before the file is deleted.
						WriteHeader ();
						recOutput = !recOutput;
						if (System.IO.File.Exists (filePath + "/" + fileName)) {
								System.IO.File.Delete (filePath + "/" + fileName);
						}
				}
		}

		public void SaveRec ()
		{
				if (recOutput) {
						active = false;
						GlobalVariabels.TimerIsActive = false;
						Debug.Log("Accamulated time = "  + GlobalVariabels.TimerForLine);
						WriteHeader ();
						recOutput = !recOutput;
			
						try {
								if (System.IO.File.Exists (fileName)) {
										System.IO.File.Delete(fileName);
								}
						} finally {
						}
						// The waveform is drawn from My_Clip, not from the file just written.
						AudioClip Wav = My_Clip;	//вывод графики
						float[] samples = new float[Wav.samples * Wav.channels];
						Wav.GetData (samples, 0);

						WR.Redraw (samples);
						isActive = true;
				}
		}

		void Awake ()
		{		
				filePath = Application.persistentDataPath; 
				AudioSettings.outputSampleRate = pintOutputRate;
				// On other platforms, a start and stop cycle at launch creates temp.wav, closes it
				// and deletes it.
				if (Application.platform == RuntimePlatform.IPhonePlayer)
						return;
				StartRec ();
				StopRec ();
		} 

		void Start (){
		}

		public void RecButton ()
		{	
				if (!recOutput) {
						StartRec ();
				} else {
						SaveRec ();
				}
		}

		public bool GetStat ()
		{
				return recOutput;
		}

		public void StopButton ()
		{
				StopRec ();
		}

		public void LoadButton ()
		{
				isActive = true;
		}

		private void StartWriting (string name)
		{
				fileStream = new FileStream (name, FileMode.Create);
				byte emptyByte = new byte ();
				// Placeholder bytes that WriteHeader overwrites once the data length is known.
				for (int i = 0; i < headerSize; i++) { 
						fileStream.WriteByte (emptyByte);
				}
		}

		float[,] OldData = new float[ti, 2048];
		private const int ti = 30; //ti*BufferSize - задержка эхо
		private int V_fx_timer = 0;
		public  bool isSuperEffect=false;

		void OnAudioFilterRead (float[] data, int channels)
		{		
				// Blocks longer than 2048 values would overrun a row of OldData.
				for (int i = 0; i < data.Length; i++) {
						// Stores this block, scaled by 0.6, before the echo is added, so the echo
						// does not feed back on itself.
						OldData [V_fx_timer, i] = data [i] * 0.6f;
				}


				if (isSuperEffect==true) {
						// Reads the slot after the one just written, wrapping to 0. For example,
						// writing slot 5 reads slot 6, which was stored 29 callbacks earlier.
						if (V_fx_timer + 1 == ti) {
								for (int i = 0; i < data.Length; i++) {
										data [i] += OldData [0, i];
								}
						} else {
								for (int i = 0; i < data.Length; i++) {
										data [i] += OldData [V_fx_timer + 1, i];
								}
						}
				} 
			
				V_fx_timer++;
				if (V_fx_timer == ti) {
						V_fx_timer = 0;		 		
				}
				// A copy scaled by V_mnog; the buffer handed back to the audio system keeps its
				// unscaled values.
				float[] data2 = new float[data.Length];
				for (int i = 0; i < data.Length; i++) {
						data2 [i] = data [i] * V_mnog;
				} 

				if (recOutput) {
						ConvertAndWrite (data2);
				}
				
		}

		private void ConvertAndWrite (float[] dataSource)
		{
				
				short[] intData = new short[dataSource.Length];		 
				byte[] bytesData = new byte[dataSource.Length * 2];
		  
				int rescaleFactor = 32767; //to convert float to Int16
		  
				for (int i = 0; i<dataSource.Length; i++) {
						// Clipped to -1 to 1 first, so a louder sample does not wrap. For example,
						// 0.5 becomes 16383.
						intData [i] = (short)(Mathf.Clamp (dataSource [i], -1f, 1f) * rescaleFactor);
						byte[] byteArr = System.BitConverter.GetBytes (intData [i]);
						byteArr.CopyTo (bytesData, i * 2);
				}
		  
				// BitConverter gives two bytes per value, so 1024 values write 2048 bytes.
				fileStream.Write (bytesData, 0, bytesData.Length);
		}

		private void WriteHeader ()
		{ 
				// Rewinds to overwrite the 44 placeholder bytes.
				fileStream.Seek (0, SeekOrigin.Begin);
		  
				byte[] riff = System.Text.Encoding.UTF8.GetBytes ("RIFF");
				fileStream.Write (riff, 0, 4);
		 
				// The RIFF size counts everything after the first 8 bytes: 88,200 data bytes make
				// an 88,244-byte file, so the size is 88,236.
				byte[] chunkSize = System.BitConverter.GetBytes (fileStream.Length - 8);
				fileStream.Write (chunkSize, 0, 4);
		  
				byte[] wave = System.Text.Encoding.UTF8.GetBytes ("WAVE");
				fileStream.Write (wave, 0, 4);
		  
				byte[] fmt = System.Text.Encoding.UTF8.GetBytes ("fmt ");
				fileStream.Write (fmt, 0, 4);
		  
				byte[] subChunk1 = System.BitConverter.GetBytes (16);
				fileStream.Write (subChunk1, 0, 4);
		  
				UInt16 two = 2;
				UInt16 one = 1;
		  
				byte[] audioFormat = System.BitConverter.GetBytes (one);
				fileStream.Write (audioFormat, 0, 2);
		  
				byte[] numChannels = System.BitConverter.GetBytes (two);
				fileStream.Write (numChannels, 0, 2);
		  
				byte[] sampleRate = System.BitConverter.GetBytes (pintOutputRate);
				fileStream.Write (sampleRate, 0, 4);
		  
				// Byte rate is the rate times 2 channels times 2 bytes, which is 176,400 at 44.1
				// kHz, so 0.5 s fills 88,200 bytes.
				byte[] byteRate = System.BitConverter.GetBytes (pintOutputRate * 4);
				fileStream.Write (byteRate, 0, 4);
		  
				UInt16 blockAlign = 4;
				byte[] bitBlockAlign = System.BitConverter.GetBytes (blockAlign);
				fileStream.Write (bitBlockAlign, 0, 2);
		  
				UInt16 bitsPerSample = 16;
				byte[] bitsPerSamples = System.BitConverter.GetBytes (bitsPerSample);
				fileStream.Write (bitsPerSamples, 0, 2);
		  
				byte[] datastring = System.Text.Encoding.UTF8.GetBytes ("data");
				fileStream.Write (datastring, 0, 4);
		  
				byte[] subChunk2 = System.BitConverter.GetBytes (fileStream.Length - headerSize);
				fileStream.Write (subChunk2, 0, 4);
		  
				// Because the stream is closed here, each recording needs StartWriting to open a
				// new one.
				fileStream.Close ();
		}
}

/*
 * Runs a startup patch: it posts the client version code and platform to a patch endpoint, reads a
 * JSON reply listing files with their sizes, and downloads over FTP the files whose name and size
 * don't match one already in the platform folder under persistentDataPath. Init starts
 * GetVersionCode, which either starts StartDownLoad directly or, for large updates, shows a
 * confirmation popup and waits for StartDownloadOK. Update polls the FTPClient counter to draw the
 * gauge and starts DownloadFinish once every counted file is done. Results go by SendMessage to
 * the targets set through EventSetting and ErrorEventSetting.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class PatchController : MonoBehaviour {

	public GameObject popup_network;
	public UILabel label_network;
	public UILabel label_network2;
	public GameObject indicator;
	public GameObject pogressObj;
	public UISprite gage;
	public UILabel label_text;
	public UILabel label_coment;

	/// <summary>
	/// Stays null until StartDownLoad, so Update draws nothing before the download starts.
	/// </summary>
	FTPClient ftp;
	
	/// <summary>
	/// Counter value after the last finished file; StartDownLoad waits until the counter moves past
	/// it.
	/// </summary>
	int fileCount = 0;
	/// <summary>
	/// Number of files needing download, filled by GetDownloadSize; it is the batch total given to
	/// InitLap and the label's denominator.
	/// </summary>
	int maxFilecount = 0;

	/// <summary>
	/// Ensures DownloadFinish starts once, whether from Update or from the nothing-to-download
	/// path.
	/// </summary>
	bool isDownloadFinish = false;
	bool isFail = false;
	GameObject target;
	GameObject target_error;
	public string version_state ="1";
	//	패치 서버 주소 (설정)
	public string patchUrl = "http://patch.gamepatch.example/patch.php";
	public string ftpUrl = "ftp://patch.gamepatch.example/";
	/// <summary>
	/// Parallel to list_filesize: entry i of one describes entry i of the other; if the counts
	/// differ, GetDownloadSize treats the patch as empty.
	/// </summary>
	public List<string> list_filepath = new List<string>();
	public List<int> list_filesize = new List<int>();
	/// <summary>
	/// Bare file name to length, taken only from files directly in the platform folder, since
	/// GetFiles is not recursive.
	/// </summary>
	Dictionary<string, long> localFileSizeDic = new Dictionary<string, long>();

	/// <summary>
	/// Becomes "IOS" in Init on iPhone; used as the local folder name, as the marker segment in
	/// server paths, and lowercased in the version post.
	/// </summary>
	string platform = "Android";

	string method = string.Empty;
	string method_error = string.Empty;
	public void EventSetting(GameObject _target, string _method)
	{
		target = _target;
		method = _method;
	}
	public void ErrorEventSetting(GameObject _target, string _method)
	{
		target_error = _target;
		method_error = _method;
	}
	
	/// <summary>
	/// Sets platform, fonts and status text for the current language, then starts GetVersionCode;
	/// platform must be set first because the post and all local paths use it.
	/// </summary>
	public void Init()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			platform = "IOS";

		if(Envirement.Instance.languege.Equals("kor"))
		{
			label_coment.bitmapFont = Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont;
			label_network.bitmapFont = Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont;
			label_network2.bitmapFont = Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont;
		}
		else if(Envirement.Instance.languege.Equals("chitrad") || Envirement.Instance.languege.Equals("chisimp"))
		{
			label_coment.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
			label_network.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
			label_network2.bitmapFont = Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;
		}
		else
		{
			label_coment.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
			label_network.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
			label_network2.bitmapFont = Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;
		}

		if(Envirement.Instance.languege.Equals("kor"))
		{
			label_coment.text = "풍선안의 공기를 확인하는 중입니다.";
		}
		else if(Envirement.Instance.languege.Equals("jap"))
		{
			label_coment.text = "風船内の空気を確認してる中です。";
		}
		else if(Envirement.Instance.languege.Equals("chisimp"))
		{
			label_coment.text = "气球中的空气量确认中。";
		}
		else if(Envirement.Instance.languege.Equals("chitrad"))
		{
			label_coment.text = "氣球中的空氣量確認中。";
		}
		else if(Envirement.Instance.languege.Equals("frn"))
		{
			label_coment.text = "Vérification de l'air dans le ballon...";
		}
		else if(Envirement.Instance.languege.Equals("ger"))
		{
			label_coment.text = "Prüfen Sie Luft in dem Luftballon...";
		}
		else if(Envirement.Instance.languege.Equals("ital"))
		{
			label_coment.text = "Controllo aria nel pallone ...";
		}
		else if(Envirement.Instance.languege.Equals("por"))
		{
			label_coment.text = "Verificando ar no balão ...";
		}
		else if(Envirement.Instance.languege.Equals("span"))
		{
			label_coment.text = "Verificación del globo en el aire";
		}
		else if(Envirement.Instance.languege.Equals("rus"))
		{
			label_coment.text = "Проверка воздуха в шаре...";
		}
		else
		{
			label_coment.text = "Checking air in the balloon…";
		}

		label_coment.gameObject.SetActive(true);
		StartCoroutine("GetVersionCode");
	}

	/// <summary>
	/// Gauge width is 491 pixels times the fraction done, e.g. 2 of 4 files gives 245; when the
	/// fraction reaches exactly 1, the flag stops further updates and DownloadFinish starts once.
	/// </summary>
	void Update () {
		if(isDownloadFinish) return;

		if(ftp != null)
		{
			gage.width =(int)(491*ftp.ProgressValue ());
			gage.MakePixelPerfect();
			label_text.text = string.Format("{0}/{1}",ftp.LapValue(), maxFilecount);
			if(ftp.ProgressValue() == 1)
			{
				isDownloadFinish = true;
				StartCoroutine("DownloadFinish");
			}
		}
	}

	
	/// <summary>
	/// A network error or a reply that isn't a JSON object fails the patch; a missing key is only
	/// logged, so without filelist or filesize the lists stay empty and the patch finishes with
	/// nothing downloaded.
	/// </summary>
	IEnumerator GetVersionCode()
	{
		indicator.SetActive(true);
		var form = new WWWForm();
		form.AddField( "versioncode", Envirement.Instance.versioncode);
		form.AddField( "platform", platform.ToLower());
		WWW www = new WWW(patchUrl, form);

		yield return www;
		
		if (www.error != null)
		{
			Debug.Log("Patch error : "+www.error);
			FileDownloadFail();
		}
		else
		{
			Debug.Log(www.text);

			object tempObject = Json.Deserialize(www.text);
			Dictionary<string, object> jsonDic = tempObject as Dictionary<string, object>;
			if(jsonDic == null)
			{
				Debug.Log ("form is different");
				FileDownloadFail();
				yield break;
			}

			if(jsonDic.ContainsKey("version_state"))
			{
				version_state = jsonDic["version_state"] as string;
			}
			else
			{
				Debug.Log ("form is different");
			}

			if(jsonDic.ContainsKey("server_versioncode"))
			{
				Envirement.Instance.versioncode = jsonDic["server_versioncode"] as string;
			}

			if(jsonDic.ContainsKey("filelist"))
			{
				IList tlist = jsonDic["filelist"] as IList;
				
				for(int i=0; i<tlist.Count; i++)
				{
					list_filepath.Add(tlist[i] as string);
				}
			}
			else
			{
				Debug.Log ("form is different");
			}

			if(jsonDic.ContainsKey("filesize"))
			{
				IList tlist = jsonDic["filesize"] as IList;
				
				for(int i=0; i<tlist.Count; i++)
				{
					// Convert.ToInt32 accepts whichever numeric type the parser produced for each
					// size, and throws for a value outside the int range.
					list_filesize.Add(Convert.ToInt32(tlist[i]));
				}
			}
			else
			{
				Debug.Log ("form is different");
			}
			
			yield return new WaitForSeconds(2.0f);

			// GetLocalFileList must run before GetDownloadSize, which compares against its
			// dictionary and also sets maxFilecount for StartDownLoad.
			GetLocalFileList();
			long fsize = GetDownloadSize();
			if(fsize <= 0.0f)
			{
				isDownloadFinish = true;
				StartCoroutine("DownloadFinish");
				yield break;
			}

			// Above 102400 bytes the user is asked first; e.g. 150000 bytes shows as 146.48 KB.
			// Smaller updates start at once.
			if(fsize > 102400)
			{
				if(Envirement.Instance.languege.Equals("kor"))
				{
					label_network.text = string.Format("{0}의 업데이트가 존재합니다.\n파일을 다운받으시겠습니까?", GetFileSize(fsize));
					label_network2.text = "Wi-Fi 연결을 권장합니다.";
				}
				else if(Envirement.Instance.languege.Equals("jap"))
				{
					label_network.text = string.Format("{0}のアップデートが存在しています。\nファイルをダウンしますか。", GetFileSize(fsize));
					label_network2.text = "Wi-Fi連結をお勧めします。";
				}
				else if(Envirement.Instance.languege.Equals("chisimp"))
				{
					label_network.text = string.Format("可以更新到{0}。要下载更新吗？", GetFileSize(fsize));
					label_network2.text = "建议连接Wi-Fi";
				}
				else if(Envirement.Instance.languege.Equals("chitrad"))
				{
					label_network.text = string.Format("可以更新到{0}。要下載更新嗎？", GetFileSize(fsize));
					label_network2.text = "建議連接Wi-Fi";
				}
				else if(Envirement.Instance.languege.Equals("frn"))
				{
					label_network.text = string.Format("Il ya un fichier de mise à jour de {0}.\nVoulez-vous le télécharger?", GetFileSize(fsize));
					label_network2.text = "Recommandé pour la connexion Wi-Fi";
				}
				else if(Envirement.Instance.languege.Equals("ger"))
				{
					label_network.text = string.Format("Es ist eine Updatdatei von {0}.\nMöchten Sie es herunterladen?", GetFileSize(fsize));
					label_network2.text = "Empfohlen für Wi-Fi-Verbindung";
				}
				else if(Envirement.Instance.languege.Equals("ital"))
				{
					label_network.text = string.Format("C'è un file di aggiornamento di {0}.\nVuoi scaricarlo?", GetFileSize(fsize));
					label_network2.text = "Si consiglia per la connessione Wi-Fi";
				}
				else if(Envirement.Instance.languege.Equals("por"))
				{
					label_network.text = string.Format("Há um arquivo de atualização de {0}.\nVocê quer baixá-lo?", GetFileSize(fsize));
					label_network2.text = "Recomendado para conexão Wi-Fi";
				}
				else if(Envirement.Instance.languege.Equals("span"))
				{
					label_network.text = string.Format("Hay un fichero de upgrade por {0}.\n¿Quiere cargarlo?", GetFileSize(fsize));
					label_network2.text = "Se recomienda para la conexión el Wi-Fi";
				}
				else if(Envirement.Instance.languege.Equals("rus"))
				{
					label_network.text = string.Format("В наличии файл апгрейда на {0}.\nХотите загрузить его?", GetFileSize(fsize));
					label_network2.text = "Рекомендуется для подключения Wi-Fi";
				}
				else
				{
					label_network.text = string.Format("There is an update file of {0}.\nWould you download it?", GetFileSize(fsize));
					label_network2.text = "Recommended for Wi-Fi connection";
				}
					
				popup_network.SetActive(true);
			}
			else
			{
				StartCoroutine("StartDownLoad");
			}
		}
	}

	public void StartDownloadOK()
	{
		popup_network.SetActive(false);
		StartCoroutine("StartDownLoad");
	}

	/// <summary>
	/// Creates the FTP client with maxFilecount as its total and routes its errors to
	/// FileDownloadFail, then downloads the mismatched files one at a time, each waiting for the
	/// previous one to be counted.
	/// </summary>
	IEnumerator StartDownLoad()
	{
		ftp = new FTPClient(ftpUrl, "FTP_USER", "FTP_PASSWORD");
		ftp.InitLap(maxFilecount);
		ftp.ErrorEventSetting( this.gameObject, "FileDownloadFail");

		if(Envirement.Instance.languege.Equals("kor"))
		{
			label_coment.text = "풍선에 공기를 넣고 있습니다.";
		}
		else if(Envirement.Instance.languege.Equals("jap"))
		{
			label_coment.text = "風船に空気を入れています。";
		}
		else if(Envirement.Instance.languege.Equals("chisimp"))
		{
			label_coment.text = "给气球充气中。";
		}
		else if(Envirement.Instance.languege.Equals("chitrad"))
		{
			label_coment.text = "給氣球充氣中。";
		}
		else if(Envirement.Instance.languege.Equals("frn"))
		{
			label_coment.text = "Pompage d'un ballon ...";
		}
		else if(Envirement.Instance.languege.Equals("ger"))
		{
			label_coment.text = "Pumpen Sie einen Luftballon...";
		}
		else if(Envirement.Instance.languege.Equals("ital"))
		{
			label_coment.text = "Pompaggio del pallone ...";
		}
		else if(Envirement.Instance.languege.Equals("por"))
		{
			label_coment.text = "Bombeamento de um balão ...";
		}
		else if(Envirement.Instance.languege.Equals("span"))
		{
			label_coment.text = "Inflación del globo...";
		}
		else if(Envirement.Instance.languege.Equals("rus"))
		{
			label_coment.text = "Накачивание шара...";
		}
		else
		{
			label_coment.text = "Pumping up a balloon...";
		}

		pogressObj.SetActive(true);
		for(int i = 0; i < list_filepath.Count; i++)
		{
			string path = Application.persistentDataPath+"/"+platform;

			if(!Directory.Exists(path))
				Directory.CreateDirectory(path);
			string basePath = path;

			string[] strlist = list_filepath[i].Split('/');
			string filename = strlist[strlist.Length-1] ;
			
			// This skip test must match the one in GetDownloadSize, so the files started here
			// equal maxFilecount and the fraction can reach 1.
			if(!(localFileSizeDic.ContainsKey(filename) && localFileSizeDic[filename] == list_filesize[i]))
			{
				// Only segments after the first one equal to platform are appended; 9999 keeps j >
				// equleNum false until it is found. E.g. patch/Android/data/a.dat becomes
				// base/data/a.dat, creating only the data folder, since the last segment is the
				// file name.
				int equleNum = 9999;

				bool isGet = false;

				for(int j = 0; j < strlist.Length; j++)
				{
					if(!isGet && strlist[j].Equals (platform))
					{
						equleNum = j;
						isGet = true;
					}

					if(j > equleNum)
					{
						path += string.Format("/{0}", strlist[j]);
						// GetFullPath resolves segments such as "..", so a server path that leaves
						// the base folder stops the whole patch as a failure.
						if(!IsInsideFolder(basePath, path))
						{
							Debug.Log("Invalid patch file path : "+list_filepath[i]);
							FileDownloadFail();
							yield break;
						}
						if(j<strlist.Length-1 && !Directory.Exists(path))
							Directory.CreateDirectory(path);
					}
				}
				
				ftp.DownloadWithWebclient(list_filepath[i], path);
				// EndOfDown raises the counter only on success, so on failure this loop can end
				// only through isFail, which FileDownloadFail sets.
				while(ftp.LapValue() <= fileCount)
				{
					if(isFail)
					{
						yield break;
					}
					yield return new WaitForEndOfFrame();
				}
				yield return new WaitForSeconds(1.0f);

				if(!Directory.Exists(Application.persistentDataPath+"/"+platform))
					Directory.CreateDirectory(Application.persistentDataPath+"/"+platform);
				// After the download, a file of the same name directly in the platform folder is
				// compared with the expected size; a mismatch is only logged.
				DirectoryInfo local_dir_info = new DirectoryInfo(Application.persistentDataPath+"/"+platform);
				
				if(local_dir_info.GetFiles() != null)
				{
					FileInfo[] fileInfo = local_dir_info.GetFiles();

					foreach(FileInfo info in fileInfo)
					{
						if(info.Name.Equals(filename) && list_filesize[i] != info.Length)
						{
							Debug.Log("Fail download["+info.Name+"]: "+info.Length);
						}
					}
				}

				// Moves the baseline so the next wait needs one more completion.
				fileCount = ftp.LapValue();
			}
		}
	}

	IEnumerator DownloadFinish()
	{
		indicator.SetActive(false);
		yield return new WaitForSeconds(2.0f);
		pogressObj.SetActive(false);
		label_coment.gameObject.SetActive(false);
		target.SendMessage(method);
	}

	/// <summary>
	/// Called directly on patch errors and by name through FTPClient's SendMessage, so the name
	/// must stay as registered in StartDownLoad; isFail ends its wait loop.
	/// </summary>
	public void FileDownloadFail()
	{
		indicator.SetActive(false);
		isFail = true;
		target_error.SendMessage(method_error);
	}

	/// <summary>
	/// Creates the platform folder if absent and records each direct file; Add throws on a name
	/// already present, so this must run only once per component.
	/// </summary>
	void GetLocalFileList()
	{
		if(!Directory.Exists(Application.persistentDataPath+"/"+platform))
			Directory.CreateDirectory(Application.persistentDataPath+"/"+platform);
		DirectoryInfo local_dir_info = new DirectoryInfo(Application.persistentDataPath+"/"+platform);

		if(local_dir_info.GetFiles() != null)
		{
			FileInfo[] fileInfo = local_dir_info.GetFiles();

			foreach(FileInfo info in fileInfo)
			{
				Debug.Log( info.DirectoryName +"/"+info.Name+" : "+info.Length);
				localFileSizeDic.Add(info.Name, info.Length);
			}
		}
	}

	/// <summary>
	/// Sums server sizes of files that are absent locally or differ in size, adding one to
	/// maxFilecount per such file without resetting it. E.g. a (100, local 100) and b (300, absent)
	/// return 300 and add 1.
	/// </summary>
	long GetDownloadSize()
	{
		if(list_filesize.Count == 0 || list_filepath.Count == 0 || list_filesize.Count != list_filepath.Count)
			return 0;
		long tSize = 0;
		
		for(int i = 0; i < list_filepath.Count; i++)
		{
			string[] strlist = list_filepath[i].Split('/');
			string filename = strlist[strlist.Length-1] ;

			if(!(localFileSizeDic.ContainsKey(filename) && localFileSizeDic[filename] == list_filesize[i]))
			{
				tSize += list_filesize[i]; 
				maxFilecount++;
			}
		}	
		return tSize;
	}
	/// <summary>
	/// The root gets exactly one trailing separator, so a base ending in Android doesn't accept a
	/// path under Android2; the ordinal comparison is case-sensitive.
	/// </summary>
	private bool IsInsideFolder(string folder, string path)
	{
		string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
	}

	/// <summary>
	/// Uses 1024-based units; the ##.## format drops trailing zeros, e.g. 1048576 gives "1 MB" and
	/// 1536 gives "1.5 KB"; zero or less stays "0 Bytes".
	/// </summary>
	private string GetFileSize(double byteCount)
	{
		string size = "0 Bytes";
		if (byteCount >= 1073741824.0)
			size = String.Format("{0:##.##}", byteCount / 1073741824.0) + " GB";
		else if (byteCount >= 1048576.0)
			size = String.Format("{0:##.##}", byteCount / 1048576.0) + " MB";
		else if (byteCount >= 1024.0)
			size = String.Format("{0:##.##}", byteCount / 1024.0) + " KB";
		else if (byteCount > 0 && byteCount < 1024.0)
			size = byteCount.ToString() + " Bytes";
		return size;
	}
}

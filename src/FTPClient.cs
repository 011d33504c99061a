/*
 * Wraps FTP transfers against one base address, appending relative file names to it and sending
 * the stored user and password with each FtpWebRequest or WebClient call. Counted downloads share
 * a lap counter: InitLap sets the batch total, each successful completion increments lap, and
 * ProgressValue and LapValue let a caller poll progress from a coroutine or Update. Failed counted
 * downloads throw nothing to the caller; they are reported by SendMessage to the object and method
 * registered with ErrorEventSetting. The listing, size, retrieve and upload helpers are
 * synchronous.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.IO;
using System.Text;
using System;

public class FTPClient : WebClient {

	/// <summary>
	/// Prepended verbatim to each file or folder name with no separator added, so a base without a
	/// trailing '/' runs straight into the name.
	/// </summary>
	private string _remoteHost;
	private string _remoteUser;
	private string _remotePass;

	public FTPClient(string remoteHost, string remoteUser, string remotePassword)
	{
		_remoteHost = remoteHost;
		_remoteUser = remoteUser;
		_remotePass = remotePassword;
	}

	private UIProgressBar downProgress;
	/// <summary>
	/// Starts a batch by zeroing the completed count and setting how many completions mean done;
	/// call it before starting downloads, since lap only increases afterwards.
	/// </summary>
	public void InitLap(int max)
	{
		lap = 0;
		maxLap = max;
	}
	public void InitLap(int max, UIProgressBar progress)
	{
		lap = 0;
		maxLap = max;
		downProgress = progress;
		downProgress.value = 0;
	}
	private string methodDownloadFin = string.Empty;
	private int lap = 0;
	private int maxLap = 0;
	/// <summary>
	/// Fraction of the batch completed, e.g. lap 3 of maxLap 4 gives 0.75; it is exactly 1 once lap
	/// reaches maxLap, the condition PatchController.Update waits for.
	/// </summary>
	public float ProgressValue()
	{
		return (float)lap/(float)maxLap;
	}
	public int LapValue()
	{
		return lap;
	}

	private GameObject targetError;
	private string methodError = string.Empty;
	/// <summary>
	/// Failures are reported only when a target is set and the method name is non-empty.
	/// </summary>
	public void ErrorEventSetting(GameObject target, string method)
	{
		targetError = target;
		methodError = method;
	}
	
	/// <summary>
	/// Polls about every two seconds, refreshing the bound bar between the two waits, and sends the
	/// finish message once lap reaches maxLap; with maxLap 0 it sends at once.
	/// </summary>
	public IEnumerator CheckFnish(GameObject target, string method)
	{
		
		while(lap< maxLap)
		{
			yield return new WaitForSeconds(1);
			if(downProgress != null)
			{
				downProgress.value = (float)lap / maxLap;
			}
			yield return new WaitForSeconds(1);
		}
		target.SendMessage(method);
	}
	
	/// <summary>
	/// NLST returns bare names one per line; they are rejoined with Environment.NewLine, leaving a
	/// trailing newline, and an empty listing yields an empty string.
	/// </summary>
	public string DirectoryListing()
	{
		var ftpRequest = (FtpWebRequest)WebRequest.Create(_remoteHost);
		ftpRequest.Method = "NLST";
		ftpRequest.Credentials = new NetworkCredential(_remoteUser, _remotePass);
		var ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
		var responseStream = ftpResponse.GetResponseStream();
		var streamReader = new StreamReader(responseStream);
		string fileList = string.Empty;
		while(!streamReader.EndOfStream)
		{
			fileList += streamReader.ReadLine() + Environment.NewLine;
		}
		
		streamReader.Close();
		ftpResponse.Close();
		return fileList;
	}
	public string DirectoryListing(string folder)
	{
		var ftpRequest = (FtpWebRequest)WebRequest.Create(_remoteHost+folder);
		ftpRequest.Method = "NLST";
		ftpRequest.Credentials = new NetworkCredential(_remoteUser, _remotePass);
		var ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
		var responseStream = ftpResponse.GetResponseStream();
		var streamReader = new StreamReader(responseStream);
		string fileList = string.Empty;
		while(!streamReader.EndOfStream)
		{
			fileList += streamReader.ReadLine() + Environment.NewLine;
		}
		
		streamReader.Close();
		ftpResponse.Close();
		return fileList;
	}
	/// <summary>
	/// The server's SIZE answer arrives as the response ContentLength, in bytes.
	/// </summary>
	public long GetFileSize(string file)
	{
		var ftpRequest = (FtpWebRequest)WebRequest.Create(_remoteHost+file);

		Debug.Log (ftpRequest.RequestUri);
		ftpRequest.Method = "SIZE";
		ftpRequest.Credentials = new NetworkCredential(_remoteUser, _remotePass);
		var ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
		long fileSize = ftpResponse.ContentLength;
		ftpResponse.Close();
		return fileSize;
	}
	/// <summary>
	/// Fetches through WWW without the stored credentials. On error it logs, notifies the error
	/// target and leaves lap unchanged; on success it writes all bytes to path, replacing any file
	/// there, then counts the file.
	/// </summary>
	public IEnumerator DownLoad(string file, string path)
	{
		WWW www = new WWW(_remoteHost+file);
		yield return www;
		if (www.error != null)
		{
			Debug.Log("error : "+path+" file ="+_remoteHost+file+"   "+www.error);
			if(targetError != null && !methodError.Equals(string.Empty))
			{
				targetError.SendMessage(methodError);
			}
			yield break;
		}
		File.WriteAllBytes(path, www.bytes);
		++lap;
	}
	/// <summary>
	/// Starts an asynchronous download and returns at once; EndOfDown counts it when it completes.
	/// The catch sees only errors raised while starting, such as a malformed URI; transfer failures
	/// arrive later through EndOfDown.
	/// </summary>
	public void DownloadWithWebclient(string file, string path)
	{
		
		using (WebClient request = new WebClient())
		{
			try{
				request.DownloadFileCompleted += new AsyncCompletedEventHandler(EndOfDown);  
				
				request.Credentials = new NetworkCredential(_remoteUser, _remotePass);
				
				request.DownloadFileAsync(new System.Uri(_remoteHost+file), path);
			}catch (Exception )
			{
				if(targetError != null && !methodError.Equals(string.Empty))
				{
					targetError.SendMessage(methodError);
				}
			}
			
		}
	}
	public void DownloadWithWebclient(string file, string path,MonoBehaviour mono)
	{
		using (WebClient request = new WebClient())
		{
			try{
				request.DownloadFileCompleted += new AsyncCompletedEventHandler(EndOfDown);  
				
				request.Credentials = new NetworkCredential(_remoteUser, _remotePass);
				
				request.DownloadFileAsync(new System.Uri(_remoteHost+file), path);
			}catch (Exception )
			{
				if(targetError != null && !methodError.Equals(string.Empty))
				{
					targetError.SendMessage(methodError);
				}
			}

		}
	}
	private void OnSetActiveCallback(System.Object arg)
	{
		PlayerPrefs.SetInt("FTPFLAG",1);
	}
	/// <summary>
	/// Starts an async download with no completion handler, so it neither advances lap nor reports
	/// errors.
	/// </summary>
	public void DownloadWithWebClient_progress(string file, string path)
	{
		var request = new WebClient();
		request.Credentials = new NetworkCredential(_remoteUser, _remotePass);
		request.DownloadFileAsync(new System.Uri(_remoteHost+file), path);
	}

	public void InitDownload()
	{
		PlayerPrefs.SetInt("FTPFLAG",0);
	}

	public void ChangeProgress(object obj, DownloadProgressChangedEventArgs arg)
	{
		double receive;
		double maxBttotal;
		double value;
		receive = double.Parse(arg.BytesReceived.ToString());
		maxBttotal = double.Parse(arg.TotalBytesToReceive.ToString());
		value = receive/ maxBttotal*100;
	}

	/// <summary>
	/// Completion handler for the WebClient downloads: a failed transfer is logged and reported but
	/// not counted, so a poller waiting on lap must also watch the error path; each success adds
	/// one to lap.
	/// </summary>
	public void EndOfDown(object obj, AsyncCompletedEventArgs args)
	{
		if(args.Error != null)
		{
			Debug.Log (args.Error.Message);
			if(targetError != null && !methodError.Equals(string.Empty))
			{
				targetError.SendMessage(methodError);
			}
			return;
		}
		++lap;
	}
	
	/// <summary>
	/// Blocking RETR that streams the file to destination, creating or overwriting it, without
	/// touching lap.
	/// </summary>
	public void Download(string file, string destination)
	{
		var ftpRequest = (FtpWebRequest)WebRequest.Create(_remoteHost+file);
		ftpRequest.Method = "RETR";
		ftpRequest.Credentials = new NetworkCredential(_remoteUser, _remotePass);
		var ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
		var responseStream = ftpResponse.GetResponseStream();
		
		var fileStream = new FileStream(destination, FileMode.Create);
		responseStream.CopyTo(fileStream);
		fileStream.Close();
		
		responseStream.Close();
		ftpResponse.Close();
	}
	
	/// <summary>
	/// Stores the file at the base address under its bare name, dropping the local folders. The
	/// whole file is read into memory so ContentLength can be set before the request stream opens.
	/// </summary>
	public void UploadFile(string FullPathFilename)
	{
		string filename = Path.GetFileName(FullPathFilename);
		var ftpRequest = (FtpWebRequest)WebRequest.Create(_remoteHost+filename);
		ftpRequest.Method = "STOR";
		ftpRequest.Credentials = new NetworkCredential(_remoteUser, _remotePass);
		var bytes = File.ReadAllBytes(FullPathFilename);
		ftpRequest.ContentLength = bytes.Length;
		var requestStream = ftpRequest.GetRequestStream();
		requestStream.Write(bytes, 0, bytes.Length);
		var ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
		
		ftpResponse.Close();
		requestStream.Close();
	}
}

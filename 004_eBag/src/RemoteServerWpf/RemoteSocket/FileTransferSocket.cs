/*
 * Receives a batch of files from the connected client over one TCP connection, switching between a
 * line-based text mode and a raw binary mode. In text mode a fileinfojson line supplies the file
 * list, which is kept only when every target path resolves inside the configured receive folder.
 * In binary mode chunks are appended to the current file until a trailing CRLF arrives at the
 * declared length. The file is then MD5-checked, answered with OK, retry or failed, and the next
 * file is requested. After the last file the server reports completion and opens the received JPG
 * and PNG images in the image viewer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using eBag.ImageViewer;
using Newtonsoft.Json;

namespace eBag.RemoteServerWpf.RemoteSocket
{
    class FileTransferSocket:SocketBase
    {
        /// <summary>
        /// Filled from the fileinfojson list by matching JSON property names to the public fields.
        /// fileExtension is used without a leading dot, and isFileReceiveSuccessed is set to true
        /// here once a file passes its MD5 check.
        /// </summary>
        class ReceiveFileInfo
        {
            public int id;
            public string fileName;
            public string fileExtension;
            public string fileDir;
            public long fileLength;
            public string MD5;
            public bool isFileReceiveSuccessed;

        }
        /// <summary>
        /// True while incoming bytes are treated as file content rather than text lines; set by
        /// FlushFileReceive and cleared on completion or disconnect.
        /// </summary>
        private bool _isReceivingFile;
        private readonly byte[] _allFilesReceivedStr = Encoding.UTF8.GetBytes("allFilesReceived\r\n");
        /// <summary>
        /// Index into _receiveFiles of the file being received, echoed as the id in every reply.
        /// </summary>
        private int _receivingFileId=0;
        private List<ReceiveFileInfo> _receiveFiles=new List<ReceiveFileInfo>();
        /// <summary>
        /// Resend requests already made for the current file; reset on success, on final failure
        /// and when a new list starts.
        /// </summary>
        private int _retryCount = 0;
        private FileStream fs = null;
        private readonly byte[] ImageEnd = Encoding.UTF8.GetBytes("\r\n");
        public FileTransferSocket(RemoteServerViewModel viewModel, IPAddress ipAddress, int port) : base(viewModel, ipAddress, port)
        {
        }

        protected override void OnDataReveived(Socket clientSocket,byte[] buffer, int receiveNumber)
        {

            // In text mode a chunk may hold several CRLF-separated lines, and empty pieces are
            // dropped. Lines that follow a fileinfojson line in the same chunk are still read as
            // text, so file data must only follow the server's ready reply.
            if (!_isReceivingFile)
            {
                foreach (string str in Encoding.UTF8.GetString(buffer,0,receiveNumber)
                    .Split(new[]{"\r\n"}, StringSplitOptions.None).Where(s=>!String.IsNullOrEmpty(s)))
                {
                    if (str.Contains("fileinfojson"))
                    {
                        // Takes everything after the length of the "fileinfojson:" prefix, which
                        // assumes the marker starts the line.
                        var json = str.Substring("fileinfojson:".Length);
                        _receiveFiles = JsonConvert.DeserializeObject<List<ReceiveFileInfo>>(json);
                        // If any file would land outside FileReceivedPath, the whole list is
                        // discarded and no ready reply is sent.
                        if (_receiveFiles != null && !_receiveFiles.All(file => MainPort.IsInsideDirectory(ReceiveFileInfo2FilePath(file), eBagShare.Configuration.FileReceivedPath)))
                        {
                            _receiveFiles = new List<ReceiveFileInfo>();
                            continue;
                        }
                        InitFileReceive();
                        byte[] sendBuffer = Encoding.UTF8.GetBytes("fileReceiveReady_id:"+_receivingFileId+"\r\n");
                        clientSocket.Send(sendBuffer,SocketFlags.None);
                    }else
                    if (str.Equals("ping"))
                    {
                        clientSocket.Send(Pong, Pong.Length, SocketFlags.None);
                    }
                    
                }
            }
            else
            {
                // The stream for the current file is opened on the first chunk after a ready or
                // retry reply. FileMode.Create truncates an existing file, so a resend starts from
                // empty.
                if (fs == null)
                {
                    if (_receiveFiles!=null&&_receivingFileId < _receiveFiles.Count)
                    {
                        string path = ReceiveFileInfo2FilePath(_receiveFiles[_receivingFileId]);
                        //文件夹创建
                        string dir = ReceiveFileInfo2Dir(_receiveFiles[_receivingFileId]);

                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }

                        fs =new FileStream(path,FileMode.Create,FileAccess.Write,FileShare.Read);
                    }
                    
                }
                if (fs != null)
                {
                    
                    // A chunk is written whole unless it is the final one: at least two bytes
                    // long, bringing the written length minus the CRLF up to the declared
                    // fileLength, and ending in CRLF. Example: fileLength is 100 and 64 bytes are
                    // written. A 38-byte chunk ending in CRLF gives 64+38-2=100, so 36 bytes are
                    // written and the file closes. A 30-byte chunk gives 92 and is written whole.
                    if (receiveNumber < ImageEnd.Length
                        || fs.Length + receiveNumber - ImageEnd.Length < _receiveFiles[_receivingFileId].fileLength
                        || buffer[receiveNumber-2]!=ImageEnd[0]||buffer[receiveNumber-1]!=ImageEnd[1])
                    {
                        fs.Write(buffer,0,receiveNumber);
                       
                    }else
                    {
                        fs.Write(buffer, 0, receiveNumber-2);
                        // Disposing here flushes the data and releases the file so CheckMD5 can
                        // reopen it for reading.
                        fs.Dispose();
                        fs = null;
                        string fileReceivedPath = ReceiveFileInfo2FilePath(_receiveFiles[_receivingFileId]);
                        if (CheckMD5(fileReceivedPath, _receiveFiles[_receivingFileId].MD5))
                        {
                            _retryCount = 0;
                            byte[] sendBuffer = Encoding.UTF8.GetBytes("ReceiveOK_id:"+_receivingFileId+":" +fileReceivedPath+"\r\n");
                            clientSocket.Send(sendBuffer,SocketFlags.None);
                            _receiveFiles[_receivingFileId].isFileReceiveSuccessed = true;
                            // When more files remain, the index advances and the next file is
                            // requested; fs stays null, so the next chunk opens the new file.
                            if ((_receivingFileId+1) < _receiveFiles.Count)
                            {
                                _receivingFileId++;
                                byte[] sendBuffer1 = Encoding.UTF8.GetBytes("fileReceiveReady_id:" + _receivingFileId + "\r\n");
                                clientSocket.Send(sendBuffer1, SocketFlags.None);
                                FlushFileReceive();
                            }
                            else
                            {
                                OnFilesTransferFinished(clientSocket);
                            }
                        }
                        else
                        {
                            //接收错误
                            if (_retryCount < 2)//重试3次
                            {
                                // The first and second MD5 failures land here. The index is
                                // unchanged, so the resent data recreates the same file.
                                _retryCount++;
                                byte[] sendBuffer = Encoding.UTF8.GetBytes("ReceiveRetry_id:" + _receivingFileId + "\r\n");
                                clientSocket.Send(sendBuffer, SocketFlags.None);
                                //这个命令后会重新传输
                            }
                            else
                            {
                                // On the third failure the file is reported failed and skipped,
                                // and no ready reply is sent for the next id.
                                byte[] sendBuffer = Encoding.UTF8.GetBytes("ReceiveFailed_id:" + _receivingFileId + "\r\n");
                                clientSocket.Send(sendBuffer, SocketFlags.None);
                                _receivingFileId++;
                                _retryCount = 0;
                            }

                            //但传输文件失败，也要重新赋值
                            FlushFileReceive();
                        }

                        // Reached after a failure that skipped the last file. After a success on
                        // the last file the index was not advanced, so OnFilesTransferFinished is
                        // not called twice.
                        if (_receivingFileId >= _receiveFiles.Count)
                        {
                            OnFilesTransferFinished(clientSocket);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the client connection ends. It forgets the list, deletes a partly written
        /// file and returns to text mode, so the next connection must start with a new
        /// fileinfojson.
        /// </summary>
        protected override void OnDisconnected()
        {
            _receiveFiles.Clear();
            if (fs!=null)
            {
                string path = fs.Name;
                fs?.Dispose();
                fs = null;

                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            _isReceivingFile = false;
        }

        /// <summary>
        /// Same cleanup as OnDisconnected except for the mode flag, which OnDisconnected resets
        /// when the receive loop ends after StopSocket.
        /// </summary>
        protected override void OnStopSocket(Socket clientSocket)
        {
            _receiveFiles.Clear();
            if (fs != null)
            {
                string path = fs.Name;
                fs?.Dispose();
                fs = null;

                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }

        private void InitFileReceive()
        {
            _receivingFileId = 0;
            _retryCount = 0;
            FlushFileReceive();
        }
        private void FlushFileReceive()
        {
            _isReceivingFile = true;
        }

        /// <summary>
        /// Sends allFilesReceived and hands every successfully received JPG or PNG that still
        /// exists to the image viewer; the extension test ignores case and expects no dot. It then
        /// leaves binary mode.
        /// </summary>
        private void OnFilesTransferFinished(Socket clientSocket)
        {
          
            List<string> imageList=new List<string>();
            clientSocket.Send(_allFilesReceivedStr, SocketFlags.None);
            foreach (var file in _receiveFiles.Where(file=> file.isFileReceiveSuccessed && (file.fileExtension.ToLower()=="jpg" || file.fileExtension.ToLower() == "png")))
            {
                string path = ReceiveFileInfo2FilePath(file);
                if (File.Exists(path))
                {
                    imageList.Add(path);
                }
            }

            ImageViewerViewModel.Open9Images(imageList);
            _isReceivingFile = false;
            fs?.Dispose();
            fs = null;

        }
        /// <summary>
        /// Hashes the file on disk and compares the lowercase hex digest with the sender's value
        /// exactly, so an uppercase digest does not match; a missing file also returns false.
        /// </summary>
        private bool CheckMD5(string path, string receivedMD5)
        {
            if (File.Exists(path))
            {
                using(FileStream fileStream=new FileStream(path,FileMode.Open,FileAccess.Read))
                {
                    MD5CryptoServiceProvider md5CryptoServiceProvider = new MD5CryptoServiceProvider();
                    byte[] hash = md5CryptoServiceProvider.ComputeHash(fileStream);
                    StringBuilder stringBuilder = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        stringBuilder.Append(hash[i].ToString("x2"));
                    }

                    if (stringBuilder.ToString() == receivedMD5)
                    {
                        return true;
                    };
                }
            }

            return false;
        }

        /// <summary>
        /// Builds FileReceivedPath\dir\name.ext, dropping the first two characters of fileDir and
        /// turning '/' into '\'. Example: base D:\Recv, fileDir "./a/b", name x and extension png
        /// give D:\Recv\a\b\x.png, while fileDir "./" gives D:\Recv\x.png.
        /// </summary>
        private string ReceiveFileInfo2FilePath(ReceiveFileInfo fileInfo)
        {
            StringBuilder stringBuilder=new StringBuilder();
            stringBuilder.Append(eBagShare.Configuration.FileReceivedPath);
            if (stringBuilder[stringBuilder.Length- 1] != '\\')
            {
                stringBuilder.Append("\\");
            }

            stringBuilder.Append(fileInfo.fileDir.Substring(2).Replace('/', '\\'));
            if (stringBuilder[stringBuilder.Length - 1] != '\\')
            {
                stringBuilder.Append("\\");
            }

            stringBuilder.Append(fileInfo.fileName);
            stringBuilder.Append(".");
            stringBuilder.Append(fileInfo.fileExtension);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Same folder as ReceiveFileInfo2FilePath, but without the file name and without a
        /// trailing backslash, e.g. D:\Recv\a\b.
        /// </summary>
        private string ReceiveFileInfo2Dir(ReceiveFileInfo fileInfo)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(eBagShare.Configuration.FileReceivedPath);
            if (stringBuilder[stringBuilder.Length - 1] != '\\')
            {
                stringBuilder.Append("\\");
            }
            stringBuilder.Append(fileInfo.fileDir.Substring(2).Replace('/', '\\'));

            if (stringBuilder[stringBuilder.Length-1]=='\\')
            {
                stringBuilder.Remove(stringBuilder.Length - 1, 1);
            }

            return stringBuilder.ToString();
        }
        /// <summary>
        /// 通过数组+copy插入数据
        /// </summary>
        /// <param name="bufferBefore"></param>
        /// <param name="bufferReceive"></param>
        /// <param name="receiveNumber"></param>
        /// <returns></returns>
        private byte[] BufferAppend(byte[] bufferBefore,byte[] bufferReceive,int receiveNumber)
        {
            var bs=new byte[bufferBefore.Length+receiveNumber];
            Buffer.BlockCopy(bufferBefore,0,bs,0,bufferBefore.Length);
            Buffer.BlockCopy(bufferReceive,0,bs,bufferBefore.Length, receiveNumber);
            return bs;
        }

    }
}

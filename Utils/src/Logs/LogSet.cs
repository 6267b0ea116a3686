/*
 * Keeps a log file's entries in memory as LogRow objects and tracks the longest value of each
 * column. Fill reads the whole file, drops the header tag, splits on the line separator, parses
 * each piece and updates ColumnsSize. Save writes the header and every row back, replacing the
 * file. The Search overloads copy matching rows into new sets bound to the same path. A one-second
 * timer compares the file's last write time with a stored baseline and raises FileChanged. One
 * position, vIndex, drives Next/Previous; foreach walks the list from its start.
 */
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Timers;
using Utils.Logs.Exceptions;
using System;
using System.Collections.Generic;
using Utils.Logs.Event;
namespace Utils.Logs
{
	public class LogSet : IEnumerator, IDisposable, IListSource
	{
		public LogSet()
		{
			// ColumnsSize is a struct, so this call resets the field itself; the maxima then start
			// at length 0 and index -1.
			vColumnsSize.SetDefaultValues();
		}

		public LogSet (string _FilePath)
		{
			FilePath = _FilePath;
			vColumnsSize.SetDefaultValues();
		}

		~LogSet ()
		{
			Dispose ();
		}

		/// <summary>
		/// Elapsed fires on a thread-pool thread, so FileChanged handlers run off the caller's
		/// thread.
		/// </summary>
		private Timer vTimer = new Timer(TIMER_INTERVAL);
		private const int TIMER_INTERVAL = 1000; //Time in milliseconds to check the log file for changes

		private bool vGuarding = false; //Check if the log list checks for changes

		private ArrayList vList = new ArrayList();
		private string vFilePath = "";
		/// <summary>
		/// -1 means before the first row; Next, Previous, MoveNext and Current all read and move
		/// this one index, which foreach leaves alone.
		/// </summary>
		private int vIndex = -1;

		private DateTime vLastFileModification;

		/// <summary>
		/// Raw byte count, set only by ReadFile, so it stays 0 until Fill has run.
		/// </summary>
		private float vFileSize;

		private ColumnsSize vColumnsSize;

		public ArrayList List
		{
			get {
				return vList;
			}

			set {
				vList = value;
			}
		}

		public LogRow this[int _index]
		{
			get {
				if (_index >= vList.Count || _index < 0)
				{
					throw new IndexOutOfRangeException("The index does not exist in the log entry list");
				}

				return (LogRow)vList[_index];
			}
		}

		public int Count
		{
			get {
				return vList.Count;
			}
		}

		public string FilePath
		{
			get {
				return vFilePath;
			}

			set {
				vFilePath = value;
			}
		}

		public DateTime LastFileModification
		{
			get {
				return vLastFileModification;
			}
			private set {
				vLastFileModification = value;
			}
		}

		/// <summary>
		/// Gets an array of all the existing days registered at log
		/// </summary>
		public DateTime[] ListOfDates
		{
			get {
				// Each date is cut to midnight and kept once, in the order first seen; rows at
				// 09:00 and 17:30 on one day give one entry.
				List<DateTime> _vList = new List<DateTime>();
				DateTime _vTime;

				foreach (LogRow _LogRow in List)
				{
					_vTime = new DateTime(_LogRow.Date.Year,
					                      _LogRow.Date.Month,
					                      _LogRow.Date.Day);

					if (!_vList.Contains(_vTime))
					{
						_vList.Add(_vTime);
					}
				}

				DateTime[] vArray = new DateTime[_vList.Count];

				for (int i = 0; i < vArray.Length; i++)
				{
					vArray[i] = _vList[i];
				}

				return vArray;
			}
		}

		public float FileSize
		{
			get {
				// Converts bytes to kilobytes, for example 3072 bytes gives 3.0.
				return vFileSize / 1024;
			}
		}

		public ColumnsSize ColumnsSize
		{
			get {
				// Returns a copy of the struct, so changes made by the caller do not reach this
				// set.
				return vColumnsSize;
			}
		}

		/// <summary>
		/// Read the file specified as FilePath and adds all the LogRow found to an internal list of logs entries
		/// </summary>
		public void Fill()
		{
			int _vID = 0;
			LogRow _LogEntry;
			string _FileContents = ReadFile();

			//Removes the log file header
			_FileContents = _FileContents.Replace(Log.WLogTag, "");

			// Save puts a separator right after the header, so removing the header leaves an empty
			// piece that RemoveEmptyEntries drops.
			string[] _LogEntriesAsStrings = _FileContents.Split(new string[] { Log.LineSeparator }, StringSplitOptions.RemoveEmptyEntries);

			List.Clear ();

			for(int i = 0; i< _LogEntriesAsStrings.Length; i++)
			{
				try
				{
					_LogEntry = LogRow.Parse(_LogEntriesAsStrings[i]);
					// IDs restart at 0 on every Fill and follow file order.
					_LogEntry.ID = _vID++;
					Add(_LogEntry);
					
					//Update the columns size
					int _DateLength = _LogEntry.Date.ToString("dd/MM/yyyy [HH:mm:ss]").Length;
					int _TypeLength = _LogEntry.Type.ToString().Length;
					int _TitleLength = _LogEntry.Title.Length;
					int _MessageLength = _LogEntry.Message.Length;
					
					// Only a strictly longer value replaces the maximum, so on a tie the first row
					// keeps it. Maxima are never reset here, so a later Fill can only widen them.
					// Because any parse failure throws, i always equals the row's ID.
					if (_DateLength > vColumnsSize.DateLength)
					{
						vColumnsSize.DateLength = _DateLength;
						vColumnsSize.DateIndex = i;
						vColumnsSize.DateValue = _LogEntry.Date.ToString("dd/MM/yyyy [HH:mm:ss]");
					}
					
					if (_TypeLength > vColumnsSize.TypeLength)
					{
						vColumnsSize.TypeLength = _TypeLength;
						vColumnsSize.TypeIndex = i;
						vColumnsSize.TypeValue = _LogEntry.Type.ToString();
					}
					
					if (_TitleLength > vColumnsSize.TitleLength)
					{
						vColumnsSize.TitleLength = _TitleLength;
						vColumnsSize.TitleIndex = i;
						vColumnsSize.TitleValue = _LogEntry.Title;
					}
					
					if (_MessageLength > vColumnsSize.MessageLenth)
					{
						vColumnsSize.MessageLenth = _MessageLength;
						vColumnsSize.MessageIndex = i;
						vColumnsSize.MessageValue = _LogEntry.Message;
					}
				}
				catch (BadLogParseException _Exception)
				{
					// One bad entry stops the whole load, leaving the rows added so far in the
					// list.
					throw new LogException(_Exception.Message);
				}
			}
		}

		public void Add (LogRow _LogRow)
		{
			vList.Add(_LogRow);
		}

		public void AddRange (LogSet _LogSet)
		{
			foreach (LogRow _LogRow in _LogSet)
			{
				Add(_LogRow);
			}
		}

		public void RemoveAt (int _index)
		{
			try
			{
				List.RemoveAt(_index);
			}
			catch (ArgumentOutOfRangeException)
			{
				throw new ArgumentOutOfRangeException("Impossible to remove the entry at position " + _index);
			}
		}

		public void Save ()
		{
			// The header is followed by the separator, and each row is added through LogRow's
			// string conversion; Fill reverses this layout.
			string _FileContents = Log.WLogTag + Log.LineSeparator;

			foreach (LogRow _LogRow in List)
			{
				_FileContents += ((string)_LogRow);
			}

			try
			{
				FileInfo _FileInfoObj = new FileInfo(FilePath);
				// Create truncates an existing file, so the file's earlier contents are fully
				// replaced by the current list.
				FileStream _vStream = _FileInfoObj.Create();
				using (StreamWriter _StreamWriter = new StreamWriter(_vStream))
					_StreamWriter.Write(_FileContents);
			}
			catch (IOException)
        	{
				throw;
			}
			catch (Exception)
			{
				throw;
			}

		}

		public void Clear()
		{
			// Only the list is replaced; vIndex and ColumnsSize keep their old values.
			vList = new ArrayList();
		}

		/// <summary>
		/// Searches for the given Date in the current log entry list and returns a LogSet with all the logs found
		/// The search only verifies if the given date year, month and day match those of the log entry
		/// </summary>
		/// <param name="_Time">The values to search for in the current list</param>
		public LogSet Search (DateTime _Time)
		{
			LogSet _vLogSet =  new LogSet(FilePath);

			foreach (LogRow _LogRow in List)
			{
				if (_LogRow.Date.Year == _Time.Year)
				{
					if (_LogRow.Date.Month == _Time.Month)
					{
						if (_LogRow.Date.Day == _Time.Day)
						{
							// Matching compares year, month and day only, so every time of day on
							// that date is included.
							_vLogSet.Add(_LogRow);
						}
					}
				}
			}

			return _vLogSet;
		}

		public LogSet Search (LogType _Type)
		{
			LogSet _vLogSet =  new LogSet(FilePath);

			foreach (LogRow _LogRow in List)
			{
				if (_LogRow.Type == _Type)
				{
					_vLogSet.Add(_LogRow);
				}
			}

			return _vLogSet;
		}

		public LogSet Search (List<LogType> _Types)
		{
			LogSet _vLogSet = new LogSet(FilePath);
			LogSet _vReturn;

			foreach (LogType _Type in _Types)
			{
				// Rows come out grouped by type in list order; a type listed twice adds its rows
				// twice.
				_vReturn = Search(_Type);
				_vLogSet.AddRange(_vReturn);
			}

			return _vLogSet;
		}

		/// <summary>
		/// When a guard is activate, the GuardedLogSet object informs all the listeners that has been a change in the file
		/// The sluice time is fixed for 1 second
		/// </summary>
		public void StartGuard ()
		{
			try
			{
				// The flag stops a second StartGuard from resetting the baseline or starting the
				// timer again.
				if (!vGuarding)
				{
					SetupTimer();
					
					//Turn on the timer
					vTimer.Start ();
					
					vGuarding = true;
				}
			}
			catch (ArgumentException)
			{
				throw;
			}
			catch (NotSupportedException)
			{
				throw;
			}
			catch (PathTooLongException)
			{
				throw;
			}
			catch (UnauthorizedAccessException)
			{
				throw;
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void StopGuard ()
		{
			vTimer.Stop ();
			vGuarding = false;
		}

		/// <summary>
		/// Sets the vIndex one place upper and returns the referring LogRow
		/// </summary>
		/// <returns>
		/// A <see cref="LogRow"/>
		/// </returns>
		public LogRow Next ()
		{
			LogRow _vReturn;

			try
			{
				// The index moves before the read, so a failed call still leaves it moved: with
				// Count 3 and vIndex 2, it becomes 3 and the call throws.
				_vReturn = (LogRow) List[++vIndex];
			}
			catch (ArgumentOutOfRangeException)
			{
				throw;
			}

			return _vReturn;
		}

		/// <summary>
		/// Sets the vIndex one place lower and returns the referring LogRow
		/// </summary>
		/// <returns>
		/// A <see cref="LogRow"/>
		/// </returns>
		public LogRow Previous ()
		{
			LogRow _vReturn;

			try
			{
				_vReturn = (LogRow) List[--vIndex];
			}
			catch (ArgumentOutOfRangeException)
			{
				throw;
			}

			return _vReturn;
		}

		public LogRow TryNext ()
		{
			try
			{
				// Returns null at either end, but vIndex has still moved past that end.
				return Next ();
			}
			catch (ArgumentOutOfRangeException)
			{
				return null;
			}
		}

		public LogRow TryPrevious ()
		{
			try
			{
				return Previous ();
			}
			catch (ArgumentOutOfRangeException)
			{
				return null;
			}
		}

		private string ReadFile ()
		{
			try
			{
				FileInfo _File = new FileInfo(FilePath);
				vFileSize = _File.Length;

				if (!_File.Exists)
				{
					throw new FileNotFoundException("The log file does not exists at " + FilePath);
				}

				string _FileContents;
				using (StreamReader _FileReader = _File.OpenText())
					_FileContents =  _FileReader.ReadToEnd();

				return _FileContents;
			}
			catch (ArgumentException)
			{
				throw;
			}
			catch (NotSupportedException)
			{
				throw;
			}
			catch (PathTooLongException)
			{
				throw;
			}
			catch (UnauthorizedAccessException)
			{
				throw;
			}
			catch (Exception)
			{
				throw;
			}
		}

		private void SetupTimer ()
		{
			try
			{
				lock (this)
				{
					//Set the LastFileModification value
					LastFileModification = File.GetLastWriteTime (FilePath);

					//Subscribe to the Elapsed event
					vTimer.Elapsed -= new ElapsedEventHandler(Event_TimerElapsed);
					// Removing the handler first keeps just one subscription across stop and
					// restart cycles.
					vTimer.Elapsed += new ElapsedEventHandler(Event_TimerElapsed);
				}
			}
			catch (ArgumentException)
			{
				throw;
			}
			catch (NotSupportedException)
			{
				throw;
			}
			catch (PathTooLongException)
			{
				throw;
			}
			catch (UnauthorizedAccessException)
			{
				throw;
			}
			catch (Exception)
			{
				throw;
			}	
		}

		public event FileChangedEventHandler FileChanged;

		protected void OnFileChanged (FileChangedEventArgs args)
		{
			if (FileChanged != null)
			{
				FileChanged (this, args);
			}
		}

		private void Event_TimerElapsed (object sender, ElapsedEventArgs e)
		{
			// The lock keeps ticks and SetupTimer from reading and writing LastFileModification at
			// the same time.
			lock (this)
			{
				//Get the time that the file was modified for the last time
				DateTime _vLastWrite = File.GetLastWriteTime (FilePath);

				//If the LastFileModification is less than _vLastWrite, then it means that the file has changed
				if (_vLastWrite > LastFileModification)
				{
					//Update the modification time
					LastFileModification = _vLastWrite;

					FileChangedEventArgs _FileChangedEventArgs = new FileChangedEventArgs();
					_FileChangedEventArgs.DateTimeOfChange = _vLastWrite;
					_FileChangedEventArgs.DateTimeOfEvent = DateTime.Now;
					OnFileChanged(_FileChangedEventArgs);
				}
			}
		}

		#region Interface members implemented

		public object Current { 
			get
			{
				// At vIndex -1, or past the end, ArrayList throws ArgumentOutOfRangeException.
				return List[vIndex];
			}
		}

		public bool MoveNext()
		{
			return (++vIndex < List.Count);
		}

		public void Reset()
		{
			vIndex = -1;
		}

		public IEnumerator GetEnumerator()
		{
			// foreach gets the list's own enumerator: it starts at the first row, and its end
			// disposes neither the set nor its guard.
			return List.GetEnumerator();
		}

		public void Dispose()
		{
			vTimer.Stop ();
			vTimer.Dispose ();

			// Dropping subscribers means no FileChanged is raised after disposal.
			FileChanged = null;
		}

		public System.Boolean ContainsListCollection
		{
			get {
				return false;
			}
		}

		public System.Collections.IList GetList ()
		{
			// Data binding gets the live ArrayList, so later Add and RemoveAt calls show in bound
			// views.
			return List;
		}
		#endregion
	}
}

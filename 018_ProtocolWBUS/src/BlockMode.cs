namespace Protocol.WBUS
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;

  using PelteNix.Tools;

  using Business.Entities;
  using Business.Jobs;
  using Business.MultiLanguage.Properties;
  using Business.MultiLanguage;

  /// <summary>
  /// Type with all methods to control the state machine for the block_mode.
  /// </summary>
  public class BlockMode : AbstractJob, IBlockMode
  {
    /// <summary>
    /// Gets or sets a value indicating whether this instance is ip DRE ad.
    /// </summary>
    /// <value><c>true</c> if this instance is ip DRE ad; otherwise, <c>false</c>.</value>
    public bool IsIPDRead { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether [read wbus version].
    /// </summary>
    /// <value><c>true</c> if [read wbus version]; otherwise, <c>false</c>.</value>
    public bool ReadWbusVersion { get; set; }

    /// <summary>
    /// Gets or sets the sam job.
    /// </summary>
    /// <value>The sam job.</value>
    private ISecurityAccessModeJob samJob;
    /// <summary>
    /// Gets or sets the sam job.
    /// </summary>
    /// <value>The sam job.</value>
    public ISecurityAccessModeJob SAMJob
    {
      get { return samJob; }
      set
      {
        if (samJob != null)
        {
          samJob.SAMActivated -= _samJob_SAMActivated;
          samJob.SAMDeactivated -= _samJob_SAMDeactivated;
          samJob.SAMNotActivated -= _samJob_SAMNotActivated;
        }

        samJob = value;

        samJob.SAMActivated -= _samJob_SAMActivated;
        samJob.SAMDeactivated -= _samJob_SAMDeactivated;
        samJob.SAMNotActivated -= _samJob_SAMNotActivated;

        samJob.SAMActivated += _samJob_SAMActivated;
        samJob.SAMDeactivated += _samJob_SAMDeactivated;
        samJob.SAMNotActivated += _samJob_SAMNotActivated;
      }
    }

    /// <summary>
    /// Raises the <see cref="E:SAMNotActivated" /> event.
    /// </summary>
    protected virtual void OnSAMNotActivated()
    {
      samJob.SAMActivated -= _samJob_SAMActivated;
      samJob.SAMDeactivated -= _samJob_SAMDeactivated;
      samJob.SAMNotActivated -= _samJob_SAMNotActivated;
      OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAM_NOTAVAILIBLE, false));
    }

    /// <summary>
    /// Raises the <see cref="E:SAMDeactivated" /> event.
    /// </summary>
    protected virtual void OnSAMDeactivated()
    {
      samJob.SAMActivated -= _samJob_SAMActivated;
      samJob.SAMDeactivated -= _samJob_SAMDeactivated;
      samJob.SAMNotActivated -= _samJob_SAMNotActivated;
      OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAMDEACTIVATED, false));
    }

    /// <summary>
    /// Raises the <see cref="E:SAMActivated" /> event.
    /// </summary>
    protected virtual void OnSAMActivated()
    {
      samJob.SAMActivated -= _samJob_SAMActivated;
      samJob.SAMNotActivated -= _samJob_SAMNotActivated;
      OnFeedback(Translate.GetRes(() => Resource_CommonTranslation.IDS_SAMACTIVATED, false));
    }

    /// <summary>
    /// Handles the SAMNotActivated event of the _samJob control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void _samJob_SAMNotActivated(object sender, System.EventArgs e)
    {
      this.OnSAMNotActivated();
    }

    /// <summary>
    /// Handles the SAMDeactivated event of the _samJob control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void _samJob_SAMDeactivated(object sender, System.EventArgs e)
    {
      this.OnSAMDeactivated();
    }

    /// <summary>
    /// Handles the SAMActivated event of the _samJob control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void _samJob_SAMActivated(object sender, System.EventArgs e)
    {
      this.OnSAMActivated();
    }

    /// <summary>
    /// Stops the job.
    /// </summary>
    public override void StopJob()
    {
      if (samJob != null)
      {
        samJob.SAMActivated -= _samJob_SAMActivated;
        samJob.SAMDeactivated -= _samJob_SAMDeactivated;
        samJob.SAMNotActivated -= _samJob_SAMNotActivated;
      }

      base.StopJob();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BlockMode" /> class.
    /// </summary>
    /// <param name="dataSetConfiguration">The parameters.</param>
    public BlockMode(DataSetConfiguration dataSetConfiguration)
      : this()
    {
      DatasetConfiguration = dataSetConfiguration;
    }

    #region IMplement IblockMode

    /// <summary>
    /// Called when [step progress].
    /// </summary>
    protected void OnStepProgress()
    {
      StepProgressed?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Occurs when [step progressed].
    /// </summary>
    public event EventHandler StepProgressed;

    /// <summary>
    /// Occurs when [application not reseted].
    /// </summary>
    public event EventHandler ApplicationNotReseted;

    /// <summary>
    /// Occurs when [application reseted].
    /// </summary>
    public event EventHandler ApplicationReseted;

    /// <summary>
    /// Occurs when [loader activated].
    /// </summary>
    public event EventHandler LoaderActivated;

    /// <summary>
    /// Occurs when [loader not activated].
    /// </summary>
    public event EventHandler LoaderNotActivated;

    /// <summary>
    /// Occurs when [start block mode failed].
    /// </summary>
    public event EventHandler<StringEventArgs> StartBlockModeFailed;

    /// <summary>
    /// Occurs when [start block mode failed NAK].
    /// </summary>
    public event EventHandler<StringEventArgs> StartBlockModeFailedNAK;

    /// <summary>
    /// Gets or sets the dataset configuration.
    /// </summary>
    /// <value>
    /// The dataset configuration.
    /// </value>
    public DataSetConfiguration DatasetConfiguration { get; set; }

    /// <summary>
    /// Jumps to FlashLoader.
    /// </summary>
    public void JumpToFlashLoader()
    {
      var entryFlashloadJob = mJobHandler.AddJob(JobID.ENTRYFLASHLOAD_JOB) as EntryFlashLoadJob;
      entryFlashloadJob.ReadWbusVersion = this.ReadWbusVersion;
      entryFlashloadJob.ReadDeviceName = this.ReadDeviceName;

      // link the SAM job because we need it here
      entryFlashloadJob.SAMJob = this.samJob;

      // create handlers for the activate and deactivate events from the job
      entryFlashloadJob.LoaderActivated += JumpFlashFlashActivated;
      entryFlashloadJob.LoaderNotActivated += JumpFlashFlashNotActivated;

      entryFlashloadJob.ChildJob = true;
      entryFlashloadJob.Delay = 250;
      entryFlashloadJob.Execute();
    }

    /// <summary>
    /// Resets the application.
    /// </summary>
    public void ResetApplication()
    {
      var ecuResetJob = mJobHandler.AddJob(JobID.RESET_FLASHLOAD) as ResetFlashloadJob;
      ecuResetJob.ReadWbusVersion = ReadWbusVersion;
      ecuResetJob.ReadDeviceName = this.ReadDeviceName;

      // create handlers for the activate and deactivate events from the job
      ecuResetJob.FlashloadReseted += RflResetFlashloadReseted;
      ecuResetJob.FlashloadNotReseted += RflResetFlashloadNotReseted;

      ecuResetJob.ChildJob = true;
      ecuResetJob.Execute();
    }

    /// <summary>
    /// Dummymethod. Not needed for this blockmode
    /// </summary>
    /// <param name="listOfDataObjects">list of data objects</param>
    public void StoreDate(List<FileContentTransferObject> listOfDataObjects)
    {
    }

    public virtual void StoreData(LogEntryParameter dataParameter, bool singleByte = false)
    {
      if (singleByte)
      {
        var data = new FileContentTransferObject
        {
          Address = DatasetConfiguration.CurrentAddress,
          Data = new byte[] { Convert.ToByte(dataParameter.CodedValue) }
        };
        DatasetConfiguration.ListOfData.Add(data);
        return;
      }

      if (dataParameter.PhysicalType != PhysicalType.HexArray)
        return;

      var dataArray = dataParameter.CodedValue as byte[];

      var elements = dataArray.GetEnumerator();

      var adressElements = 0;
      while (elements.MoveNext())
      {
        var data = new FileContentTransferObject
        {
          Address = (uint)((long)DatasetConfiguration.CurrentAddress + adressElements++),
          Data = Coder.ObjectToByteArray(elements.Current)
        };
        DatasetConfiguration.ListOfData.Add(data);
      }
    }
    #endregion

    public BlockMode()
    {
      this.Watch = new Stopwatch();
    }

    /// <summary>
    /// Gets the watch.
    /// </summary>
    /// <value>
    /// The watch.
    /// </value>
    protected Stopwatch Watch { get; private set; }

    protected readonly int WaitcycleForMabComplete = 1000;

    /// <summary>
    /// Gets or sets a value indicating whether Read device name.
    /// </summary>
    public bool ReadDeviceName { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether Read the jump to boot state and pit default application.
    /// </summary>
    public bool ReadDeviceJumpToBootloader { get; set; }

    /// <summary>
    /// Called when [loader activated].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void JumpFlashFlashActivated(object sender, System.EventArgs e)
    {
      if (LoaderActivated != null)
        LoaderActivated(sender, e);
    }

    /// <summary>
    /// Called when [loader not activated].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void JumpFlashFlashNotActivated(object sender, System.EventArgs e)
    {
      if (LoaderNotActivated != null)
        LoaderNotActivated(sender, e);
    }

    /// <summary>
    /// Called when [RFL reset not reseted].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void RflResetFlashloadNotReseted(object sender, System.EventArgs e)
    {
      if (ApplicationNotReseted != null)
        ApplicationNotReseted(sender, e);
    }

    /// <summary>
    /// Called when [RFL reset reseted].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void RflResetFlashloadReseted(object sender, System.EventArgs e)
    {
      if (ApplicationReseted != null)
        ApplicationReseted(sender, e);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the job was stopped manually.
    /// </summary>
    /// <value><c>true</c> if the job was stopped manually; otherwise, <c>false</c>.</value>
    public bool StopJobCalledManual { get; set; }

    public bool IsOldBlockmode { get; set; }

    /// <summary>
    /// Raises the <see cref="E:StartBlockmodeFailedNAK" /> event.
    /// </summary>
    protected void OnStartBlockmodeFailedNAK()
    {
      if (SAMJob != null && SAMJob.IsSAMModeActivate)
      {
        SAMJob.Deactivate();
      }
      StartBlockModeFailedNAK?.Invoke(this, new StringEventArgs(Translate.GetRes(() => Resource_CommonTranslation.IDS_IPCU_GGW_ERROR, false)));
    }

    /// <summary>
    /// Raises the <see cref="E:StartBlockmodeFailed" /> event.
    /// </summary>
    protected void OnStartBlockmodeFailed()
    {
      if (SAMJob != null && SAMJob.IsSAMModeActivate)
      {
        SAMJob.Deactivate();
      }
      OnStartBlockmodeFailed(Translate.GetRes(() => Resource_CommonTranslation.IDS_BLOCKMODE_FAILED, false));
    }

    /// <summary>
    /// Raises the <see cref="E:StartBlockmodeFailed" /> event.
    /// </summary>
    /// <param name="text">The text.</param>
    protected void OnStartBlockmodeFailed(string text)
    {
      if (StartBlockModeFailed != null)
        StartBlockModeFailed(this, new StringEventArgs(text));
    }
  }
}

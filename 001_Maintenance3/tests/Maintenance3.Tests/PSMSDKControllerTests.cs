/*
 * Drives PSMSDKController.Instance through whole tasks against simulated printers: opening and
 * closing, typed information reads, the four maintenance kinds, a setting round trip, failed print
 * requests and the system log. Each test opens a printer under its own name. The simulated SDK
 * keeps one state per open name and gives an already open name its old handle, so separate names
 * keep one test's ink and paper counts apart from another's. The checks on closed handles rely on
 * closing removing the printer. After that, every call on the handle gives
 * PSMERROR_INVALIDPRINTER.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices.ComTypes;
using PSMSDK.PSMSDKWrapper.Define;
using PSMSDK.PSMSDKWrapper.SLDSeries;
using Xunit;

namespace Maintenance3.Tests
{
    /// <summary>
    /// The wrapper's jobs through PSMSDKController.Instance, run against the printer stand-in.
    /// </summary>
    public class PSMSDKControllerTests
    {
        static PSMSDKController Controller
        {
            get { return PSMSDKController.Instance; }
        }

        /// <summary>
        /// Stops the test at once when opening fails, so no later assert runs on a handle that was
        /// never set.
        /// </summary>
        static IntPtr Open(string printerName)
        {
            IntPtr handle;
            Assert.Equal(PSMERROR.PSMERROR_NO_ERROR, Controller.OpenPrinter(printerName, out handle));
            return handle;
        }

        [Fact]
        public void ZeroHandleGivesInvalidPrinterOrTheDefaultStruct()
        {
            PSM_INFO_PRINTER info = new PSM_INFO_PRINTER();
            // IntPtr.Zero never names an open printer, because simulated handles count up from 1.
            Assert.Equal(PSMERROR.PSMERROR_INVALIDPRINTER, Controller.GetPrinterInformation(IntPtr.Zero, ref info));
            // The generic overload reports the same failure only by returning default(T), not an
            // error code.
            Assert.Equal(default(PSM_INFO_PRINTER), Controller.GetPrinterInformation<PSM_INFO_PRINTER>(IntPtr.Zero));
        }

        [Fact]
        public void ClosePrinterEndsTheHandleOfAnOpenedPrinter()
        {
            Assert.True(Controller.PSMSDKloaded);
            IntPtr handle = Open("close");
            // A non-empty serial shows that the handle reaches a live printer; each simulated
            // printer gets one when it is created.
            Assert.False(String.IsNullOrEmpty(Controller.GetPrinterInformation<PSM_INFO_PRINTER>(handle).szSerialNo));

            Assert.Equal(PSMERROR.PSMERROR_NO_ERROR, Controller.ClosePrinter(handle));

            PSM_INFO_PRINTER info = new PSM_INFO_PRINTER();
            // Closing removed the printer, so reads on the old handle fail; the handle counter
            // only grows, so a later open never hands this value out again.
            Assert.Equal(PSMERROR.PSMERROR_INVALIDPRINTER, Controller.GetPrinterInformation(handle, ref info));
            Assert.Equal(PSMERROR.PSMERROR_INVALIDPRINTER, Controller.ClosePrinter(handle));
        }

        [Fact]
        public void MaintenancePrinterSendsEachKindToItsOwnCallAndPassesTheAnswerBack()
        {
            IntPtr handle = Open("maintenance");
            var cleaning = new PSM_MAINTENANCE_CLEANING() { CleaningType = PSM_CLEANING.PSM_MAINTENANCE_TYPE_NORMALCLEANING };
            var autoCleaning = new PSM_MAINTENANCE_AUTOCLEANING() { eCleaningType = PSM_AUTOCLEANING_TYPE.PSM_MAINTENANCE_TYPE_CIS };
            var nozzleCheck = new PSM_MAINTENANCE_NOZZLECHECK() { ePaperSource = PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ROLL };
            // A new simulated printer starts this ink at 100 and its roll at 500 sheets; reading
            // them first makes the later checks relative.
            int ink = Controller.GetPrinterInformation<PSM_INFO_INKCARTRIDGE>(handle).InkRemainingAmount[0];
            int paper = Controller.GetPrinterInformation<PSM_INFO_PAPER>(handle).PaperRemaining;

            // A normal cleaning takes 3 from each colour and auto cleaning takes 1 more, so this
            // ink goes 100, then 97, then 96.
            Assert.Equal(PSMERROR.PSMERROR_NO_ERROR, Controller.MaintenancePrinter(handle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_CLEANING, cleaning));
            Assert.Equal(PSMERROR.PSMERROR_NO_ERROR, Controller.MaintenancePrinter(handle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_AUTOCLEANING, autoCleaning));
            // The nozzle check feeds one roll sheet, so 500 becomes 499.
            Assert.Equal(PSMERROR.PSMERROR_NO_ERROR, Controller.MaintenancePrinter(handle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_NOZZLECHECK, nozzleCheck));
            // No parameter struct is passed here; the status sheet succeeds only if a return
            // buffer reaches the SDK, since the simulated call refuses a zero buffer with
            // PSMERROR_PARAMETER.
            Assert.Equal(PSMERROR.PSMERROR_NO_ERROR, Controller.MaintenancePrinter(handle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_STATUSSHEET, 0));
            // Cleaning and auto cleaning use ink; only the nozzle check prints on paper.
            Assert.True(Controller.GetPrinterInformation<PSM_INFO_INKCARTRIDGE>(handle).InkRemainingAmount[0] < ink);
            Assert.Equal(paper - 1, Controller.GetPrinterInformation<PSM_INFO_PAPER>(handle).PaperRemaining);
            nozzleCheck.ePaperSource = PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ASF;
            // The printer has only the roll, so an ASF nozzle check finds no such source and is
            // refused before any sheet is counted.
            Assert.Equal(PSMERROR.PSMERROR_PARAMETER, Controller.MaintenancePrinter(handle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_NOZZLECHECK, nozzleCheck));

            Controller.ClosePrinter(handle);
            Assert.Equal(PSMERROR.PSMERROR_INVALIDPRINTER, Controller.MaintenancePrinter(handle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_CLEANING, cleaning));
            Assert.Equal(PSMERROR.PSMERROR_INVALIDPRINTER, Controller.MaintenancePrinter(handle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_AUTOCLEANING, autoCleaning));
            Assert.Equal(PSMERROR.PSMERROR_INVALIDPRINTER, Controller.MaintenancePrinter(handle, PSM_MAINTENANCEID.PSM_MAINTENANCE_ID_STATUSSHEET, 0));
        }

        [Fact]
        public void PaperSourceListComesThroughTheTwoCallSizeQuery()
        {
            IntPtr handle = Open("paper sources");
            // In the simulated SDK, a call with no buffer only reports the byte count needed; a
            // second call with a buffer that large copies the sources.
            List<PSM_INFO_PAPERSOURCE> sources = Controller.GetPrinterInformation<List<PSM_INFO_PAPERSOURCE>>(handle);
            // Each simulated printer is created with the roll as its only source, holding 500
            // sheets, so the list has one entry.
            PSM_INFO_PAPERSOURCE roll = Assert.Single(sources);
            Assert.Equal(PSM_PAPERSOURCE_TYPE.PSM_PAPERSOURCE_ROLL, roll.ePaperSource);
            Assert.True(roll.nPaperRemain > 0);
            Controller.ClosePrinter(handle);
        }

        [Fact]
        public void SettingSetThroughSetPrinterInformationComesBackThroughGetPrinterInformation()
        {
            IntPtr handle = Open("settings");
            // Adding 7 to the stored time (15 on a new printer, so 22) makes the value sent differ
            // from the old one, so the read-back proves the write took effect.
            var energySaving = new PSM_ENERGYSAVINGINFO() { SleepTime = Controller.GetPrinterInformation<PSM_ENERGYSAVINGINFO>(handle).SleepTime + 7 };
            Assert.Equal(PSMERROR.PSMERROR_NO_ERROR, Controller.SetPrinterInformation(handle, ref energySaving));
            Assert.Equal(energySaving.SleepTime, Controller.GetPrinterInformation<PSM_ENERGYSAVINGINFO>(handle).SleepTime);
            Controller.ClosePrinter(handle);
        }

        [Fact]
        public void PrintJobsReturnTheErrorOfAFailedPrintRequest()
        {
            IntPtr handle = Open("print request");
            var job = new PSM_PRINTSETTING_JOB();
            var jobEx = new PSM_PRINTSETTING_JOB_EX();
            var page = new PSM_PRINTSETTING_PAGE();
            uint jobID;
            string missingFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bmp");
            // Each job must hand back PSMERROR_PARAMETER from its refused print request rather
            // than success.
            Assert.Equal(PSMERROR.PSMERROR_PARAMETER, Controller.PrintJobEx(handle, "print request", null, true, new System.Drawing.Point(), ref job, out jobID));
            // A null stream reaches the simulated request with zero copies, which it refuses.
            Assert.Equal(PSMERROR.PSMERROR_PARAMETER, Controller.PrintJobEx4ColorAdjust(handle, (IStream)null, ref job, ref jobEx, ref page, out jobID));
            // A GUID-named file cannot exist, and a file image that File.Exists cannot find is
            // refused.
            Assert.Equal(PSMERROR.PSMERROR_PARAMETER, Controller.PrintJobEx4ColorAdjust(handle, missingFile, ref job, ref jobEx, ref page, out jobID));
            Controller.ClosePrinter(handle);
        }

        [Fact]
        public void GetSystemLogLeavesTheZipAtTheGivenPath()
        {
            string path = Path.Combine(Path.GetTempPath(), "PSMSDKControllerTests." + Guid.NewGuid().ToString("N") + ".zip");
            try
            {
                // The simulated SDK refuses with PSMERROR_EXIST_JOBS while any printer it holds
                // has a job still open. It writes a zip only when the PSM_LOG_ZIP bit is set, so
                // opening the file as a zip shows that the wrapper asked for one.
                Assert.Equal(PSMERROR.PSMERROR_NO_ERROR, Controller.GetSystemLog(path));
                using (ZipArchive zip = ZipFile.OpenRead(path))
                {
                    Assert.NotEmpty(zip.Entries);
                }
            }
            finally
            {
                // File.Delete does nothing when the file is missing, so a call that failed before
                // writing it does not hide the first failure.
                File.Delete(path);
            }
        }
    }
}

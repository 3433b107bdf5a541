/*
 * Integration tests for the GRA data layer. The constructor points the static DiplomaGRASettings
 * at a database file in a new temporary folder, and every test goes through DiplomaGRADB with EF
 * set once in the static constructor. They check that ApriLog loads only the current log's QSOs
 * and reloads rather than appends. They also check that members round-trip with their fields and
 * null dates, that a file written earlier is reopened with its data, and that emptying then
 * refilling the members table leaves only the new rows. The last test checks that saving settings
 * and opening a context creates the database at the set path.
 */
using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using DiplomaGRA;
using DiplomaGRA.BO;
using DiplomaGRA.Classi;
using DiplomaGRA.Data;
using DiplomaGRA.Data.EF;
using EFQSOGRA = HAMDiploma.Data.EF.EFQSOGRA;
using Xunit;

// DiplomaGRASettings and DiplomaGRAGlobalFields are static and shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DiplomaGRA.Tests
{
    /// <summary>
    /// Each test works on a database in a new temporary folder, through EF configured as Main does.
    /// </summary>
    public class DiplomaGRATests
    {
        /// <summary>
        /// Only the temporary folder is made here. The database subfolder and file don't exist
        /// until a context creates them, which the last test relies on when it checks that the file
        /// appears.
        /// </summary>
        private readonly string mPercorsoDb = Path.Combine(Directory.CreateTempSubdirectory("HAMDiploma").FullName, "database", "DiplomaGRA.vdb5");

        static DiplomaGRATests()
        {
            DbConfiguration.SetConfiguration(new HAMDiploma.MyConfiguration());
        }

        public DiplomaGRATests()
        {
            // xUnit makes a new instance for each test, so each test sets its own path here, and
            // the tests rely on CnStringDBDiplomaGRA following it.
            DiplomaGRASettings.PercorsoDbDiplomaGRA = mPercorsoDb;
        }

        [Fact]
        public void ApriLogLoadsOnlyTheContactsOfTheCurrentLog()
        {
            EFLog log = new EFLog { Call = "I0ABC", NumeroGRA = 123 };
            EFLog altroLog = new EFLog { Call = "I0XYZ", NumeroGRA = 456 };
            using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
            {
                db.EFLogs.Add(log);
                db.EFLogs.Add(altroLog);
                // Saved before the QSOs are added, so both IDLog values are filled in by the
                // database before the QSOs use them.
                db.SaveChanges();
                db.EFQSOs.Add(new EFQSOGRA { IDLog = log.IDLog, Call = "IK1AAA", Data = new DateTime(2014, 5, 3), Ora = new DateTime(2014, 5, 3, 14, 30, 0) });
                // No Data or Ora here, because only IK1AAA's time is checked below.
                db.EFQSOs.Add(new EFQSOGRA { IDLog = log.IDLog, Call = "IK2BBB" });
                // A contact of the other log, which ApriLog must leave out.
                db.EFQSOs.Add(new EFQSOGRA { IDLog = altroLog.IDLog, Call = "IK3CCC" });
                db.SaveChanges();
            }
            // ApriLog takes the log ID from this static field, not from an argument, so the field
            // must be set before the call.
            DiplomaGRAGlobalFields._Log = log;
            MainWindowViewModel viewModel = new MainWindowViewModel(DiplomaGRASettings.CnStringDBDiplomaGRA);

            viewModel.ApriLog();
            // A second click reloads the same contacts instead of adding them again.
            viewModel.ApriLog();

            // Sorted before comparing because the query gives no order. Exactly two items show
            // that the second call cleared the first load rather than appending to it.
            Assert.Equal(new[] { "IK1AAA", "IK2BBB" }, viewModel.QSOs.Select(q => q.Call).OrderBy(c => c));
            // OraStr must give only the hours and minutes of Ora: 14:30:00 gives 14:30.
            Assert.Equal("14:30", viewModel.QSOs.Single(q => q.Call == "IK1AAA").OraStr);
        }

        [Fact]
        public void MembersAreSavedAndReadBackWithTheirFields()
        {
            using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
            {
                db.EFIscrittiGRA.Add(new EFIscrittoGRA { NumeroGRA = "0001", Call = "I0ABC", Nome = "Mario", QTH = "Roma", DataInserimento = new DateTime(2013, 4, 15), TipoIscrittoGRA = "O" });
                db.EFIscrittiGRA.Add(new EFIscrittoGRA { NumeroGRA = "0002", Call = "I0XYZ", Nome = "Luigi", QTH = "Bari", TipoIscrittoGRA = "S" });
                db.SaveChanges();
            }

            using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
            {
                EFIscrittoGRA[] iscritti = db.EFIscrittiGRA.OrderBy(i => i.NumeroGRA).ToArray();
                // Both keys must have been assigned on save, be positive and differ from each
                // other.
                Assert.Equal(2, iscritti.Select(i => i.IDIscrittoGRA).Where(id => id > 0).Distinct().Count());
                Assert.Equal(new[] { "0001", "I0ABC", "Mario", "Roma", "O" }, new[] { iscritti[0].NumeroGRA, iscritti[0].Call, iscritti[0].Nome, iscritti[0].QTH, iscritti[0].TipoIscrittoGRA });
                Assert.Equal(new DateTime(2013, 4, 15), iscritti[0].DataInserimento);
                Assert.Equal("Luigi", iscritti[1].Nome);
                // The second member was saved without DataInserimento, so it must come back null,
                // not as a default date.
                Assert.Null(iscritti[1].DataInserimento);
            }
        }

        [Fact]
        public void ADatabaseMadeByAnEarlierStartIsOpenedWithItsData()
        {
            using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
            {
                db.EFLogs.Add(new EFLog { Call = "I0ABC", NumeroGRA = 123 });
                db.SaveChanges();
            }

            // Another connection string to the same file: EF checks the database again, as at a new start.
            using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA + ";"))
            {
                Assert.Equal("I0ABC", db.EFLogs.FirstOrDefault().Call);
            }
        }

        [Fact]
        public void TheImportEmptiesTheArchiveBeforeFillingIt()
        {
            using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
            {
                db.EFIscrittiGRA.Add(new EFIscrittoGRA { NumeroGRA = "0001", Call = "I0ABC" });
                db.SaveChanges();
            }

            // As the import does: remove every member, then add the file's.
            using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
            {
                foreach (EFIscrittoGRA itm in db.EFIscrittiGRA)
                {
                    db.EFIscrittiGRA.Remove(itm);
                }
                // The deletions are saved on their own, before the new member is added.
                db.SaveChanges();
                db.EFIscrittiGRA.Add(new EFIscrittoGRA { NumeroGRA = "0002", Call = "I0XYZ" });
                db.SaveChanges();
            }

            using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
            {
                // Only the member added after the deletion remains.
                Assert.Equal(new[] { "I0XYZ" }, db.EFIscrittiGRA.Select(i => i.Call).ToArray());
            }
        }

        [Fact]
        public void TheDatabasePathSetAndSavedIsWhereTheStartCreatesTheDatabase()
        {
            string fileApp = Glasp40.Base.FileHelper.CreateAppConfigFileName("DiplomaGRA");
            string fileUsr = Glasp40.Base.FileHelper.CreateUsrConfigFileName("DiplomaGRA", "DiplomaGRA");
            // SaveSettings(true) writes fileApp, as the check below shows, so both real config
            // files are backed up byte for byte first; null means the file did not exist.
            byte[] vecchioApp = File.Exists(fileApp) ? File.ReadAllBytes(fileApp) : null;
            byte[] vecchioUsr = File.Exists(fileUsr) ? File.ReadAllBytes(fileUsr) : null;
            try
            {
                // With true, the database path goes to the workstation file that the Contains
                // check reads.
                DiplomaGRASettings.SaveSettings(true);

                // As Main reads the log before it shows the main window.
                using (DiplomaGRADB db = new DiplomaGRADB(DiplomaGRASettings.CnStringDBDiplomaGRA))
                {
                    // The new database has no logs. Opening this context is what creates the file
                    // checked next.
                    Assert.Null(db.EFLogs.FirstOrDefault());
                }
                Assert.True(File.Exists(mPercorsoDb));
                // The workstation file must hold the exact path set in the constructor.
                Assert.Contains(mPercorsoDb, File.ReadAllText(fileApp));
            }
            finally
            {
                // Runs even when an assertion fails, so the machine's settings files end up as
                // they were before the test.
                Ripristina(fileApp, vecchioApp);
                Ripristina(fileUsr, vecchioUsr);
            }
        }

        private static void Ripristina(string pFile, byte[] pContenuto)
        {
            // A file that did not exist before the test is deleted, not left behind.
            if (pContenuto == null)
            {
                File.Delete(pFile);
            }
            else
            {
                File.WriteAllBytes(pFile, pContenuto);
            }
        }
    }
}

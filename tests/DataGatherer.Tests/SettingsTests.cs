/*
 * Drives SettingsFrm through its save button, then checks the message it shows and the database
 * that dbAccess uses afterwards. Each test runs inside WithStoredSettingsKept, which snapshots the
 * seven settings named in Names, then writes them back and saves them, so one test's save does not
 * carry into later tests. One test picks the compact database with a new file path; the other
 * gives a connection string with no data source and expects a message, not an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace DataGatherer.Tests
{
    public class SettingsTests : ProgramTest
    {
        private static readonly string[] Names = { "xmlTemplateFolder", "xmlDataFolder", "PDASyncFolder", "MSAccessConnectionString",
            "SQLCompactConnectionString", "MicrosoftSQLServerConnectionString", "DatabaseToUse" };

        /// <summary>
        /// Save stores the settings for good, so the stored ones are put back afterwards.
        /// </summary>
        private static void WithStoredSettingsKept(Action test)
        {
            Dictionary<string, object> stored = new Dictionary<string, object>();
            // Reloading first makes the snapshot hold the persisted values, not values that an
            // earlier test left in memory.
            Properties.Settings.Default.Reload();
            foreach (string name in Names) stored[name] = Properties.Settings.Default[name];
            try
            {
                test();
            }
            finally
            {
                // This sits in finally so the settings are restored even when an assertion inside
                // the test throws.
                foreach (string name in Names) Properties.Settings.Default[name] = stored[name];
                Properties.Settings.Default.Save();
            }
        }

        [Fact]
        public void SavingSqlCompactMakesItTheDatabaseAndCreatesIt()
        {
            WithStoredSettingsKept(() =>
            {
                SettingsFrm f = new SettingsFrm();
                f.DatabaseToUseCmB.SelectedIndex = 1;
                f.SQLCompactConnectionTB.Text = "Data Source=" + Folder + "\\Options\\Chosen.sdf;";
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    f.SaveTSB.PerformClick();
                    Assert.Equal(new[] { "Settings Saved" }, boxes.Shown);
                }
                f.Dispose();

                // Reload so that the new dbAccess reads what Save persisted.
                Properties.Settings.Default.Reload();
                dbAccess db = new dbAccess(false);
                Assert.Equal(dbAccess.DatabaseTypeEnum.SQLCompact, db.DatabaseType);
                Assert.Equal("Data Source=" + Folder + "\\Options\\Chosen.sdf;", db.ConnectionString);
                Assert.True(File.Exists(Folder + "/Options/Chosen.sdf"));
                // An empty result, rather than an error, shows that the ImageData table exists in
                // the newly created file.
                Assert.Empty(db.CreateDBObjects("SELECT * FROM ImageData", "ID", "ImageData").Table.Rows);
            });
        }

        [Fact]
        public void ADatabaseErrorOnSaveIsShownNotThrown()
        {
            WithStoredSettingsKept(() =>
            {
                SettingsFrm f = new SettingsFrm();
                f.DatabaseToUseCmB.SelectedIndex = 1;
                f.SQLCompactConnectionTB.Text = "Persist Security Info=False;";
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    f.SaveTSB.PerformClick();
                    Assert.Equal(new[] { "Database source location is invalid!" }, boxes.Shown);
                }
                f.Dispose();
            });
        }
    }
}

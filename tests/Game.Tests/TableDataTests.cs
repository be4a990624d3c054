/*
 * Writes a small gateway table into a temporary Resources/Table folder, makes that folder the
 * working directory and checks that Load_GateWay keeps the rows before the first line that does
 * not parse.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TableDataTests
{
    [Fact]
    public void GateWayTableLoadsUpToTheRowThatDoesNotParse()
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(folder, "Resources", "Table"));
        File.WriteAllText(Path.Combine(folder, "Resources", "Table", "1_gateway.txt"), "0|10|15|1\n1|20|40|2\nindex|stage|needstar|theme\n2|30|70|3\n");
        string before = Environment.CurrentDirectory;
        Environment.CurrentDirectory = folder;
        try
        {
            Engine.Reset();
            TableDataManager tables = TableDataManager.Instance;

            tables.Load_GateWay();

            // Rows "0|10|15|1" and "1|20|40|2" load; the "index|stage|needstar|theme" line stops
            // loading, so "2|30|70|3" is never counted.
            Assert.Equal(2, tables.m_GateWay.Count);
            Assert.Equal(40, tables.m_GateWay[1].needstar);
            Assert.Equal(2, tables.m_GateWay[1].theme);
        }
        finally
        {
            // Restored before the delete, so the folder being removed is no longer the working
            // directory.
            Environment.CurrentDirectory = before;
            Directory.Delete(folder, true);
        }
    }
}

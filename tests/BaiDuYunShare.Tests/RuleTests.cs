/*
 * Checks rules below the windows directly on the database and HTTP helpers. It covers which
 * unshared rows belong to a folder, that a failed GET comes back as an error code, and that
 * share.db needs its password.
 */
using BaiDuYunShare.Comm;
using BaiDuYunShare.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

public class RuleTests
{
    [Fact]
    public void NotSharedRowsComeFromTheFolderAndItsSubfoldersButNotFromASiblingWithTheSameBeginning()
    {
        var bll = Session.Database();
        string user = Guid.NewGuid().ToString("N");
        DBHelper.BatchImport(new[] { "/movies/", "/movies/sub/", "/movies2/", "/" }.Select(path => new ShareInfo() { path = path, server_filename = "a.txt", userName = user }).ToList());
        // "/movies2/" begins with "/movies" but is a sibling, so the expected rows leave it out;
        // the query on "/" takes all four rows.
        Assert.Equal(new[] { "/movies/", "/movies/sub/" }, bll.GetNotShares(user, "/movies").Select(m => m.path));
        Assert.Equal(4, bll.GetNotShares(user, "/").Count);
    }

    [Fact]
    public void HttpGetAnswersAnErrorInsteadOfThrowing()
    {
        Assert.NotEqual(0, CoreInterface.HttpGet("http://stat.example/home/index", new Dictionary<string, string>(), 5000)._errno);
    }

    [Fact]
    public void ShareDbCannotBeReadWithoutItsPassword()
    {
        Session.Database();
        using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "share.db")))
        {
            connection.Open();
            // Opening without a password succeeds, but the first read of the table must throw.
            Assert.Throws<SQLiteException>(() => new SQLiteCommand("select count(*) from shareinfo", connection).ExecuteScalar());
        }
    }
}

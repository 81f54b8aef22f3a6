#!/bin/bash
# Makes must.dll, the template database that Frm_Load.CreateDataBase copies to FileSavePath: app_store and app_token
# without expired_time (the start adds it), opened with the same connection string as Frm_Load.ApplyConfig.
set -e
here=$(cd "$(dirname "$0")" && pwd)
pkgs=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
cp "$pkgs/system.data.sqlite/2.0.4/lib/net471/System.Data.SQLite.dll" "$tmp/"
cp "$pkgs/sqlite3mc.pclraw.lib/2.4.0/runtimes/linux-$( [ "$(uname -m)" = aarch64 ] && echo arm64 || echo x64)/native/libsqlite3mc.so" "$tmp/libe_sqlite3.so"
cat > "$tmp/make.cs" <<'CS'
using System.Data.SQLite;
class Make
{
    static void Main(string[] args)
    {
        using (var conn = new SQLiteConnection(string.Format("Data Source={0}/must.dll;Version=3;Password=\"<db-password>\";Pooling=true;FailIfMissing=false;Read Only=false", args[0])))
        {
            conn.Open();
            new SQLiteCommand("create table app_store(domain TEXT NOT NULL, name TEXT NOT NULL, value TEXT, primary key(domain, name));" +
                "create table app_token(uid TEXT NOT NULL, type TEXT NOT NULL, nsrsbh TEXT NOT NULL, token TEXT, primary key(uid, type, nsrsbh));", conn).ExecuteNonQuery();
        }
    }
}
CS
mcs -nologo -out:"$tmp/make.exe" -r:"$tmp/System.Data.SQLite.dll" -r:System.Data.dll "$tmp/make.cs"
rm -f "$tmp/must.dll"
(cd "$tmp" && mono make.exe "$tmp")
cp "$tmp/must.dll" "$here/must.dll"

#!/usr/bin/python3
# Stand-in for Windows' ftp client: runs the script named by -s:FILE the way that client does
# (open HOST, then the user and password lines; cd; prompt; lcd; get NAME in binary; close; quit)
# and prints the server's replies. FTP_SERVER (HOST:PORT) points open at this machine's server;
# without it, open connects to the named host on port 21.
import ftplib, os, sys

script = next(arg[3:] for arg in sys.argv[1:] if arg.startswith("-s:"))
lines = iter(open(script).read().splitlines())
ftp = ftplib.FTP()
for line in lines:
    command, _, arg = line.strip().partition(" ")
    try:
        if command == "open":
            host, port = os.environ.get("FTP_SERVER", arg + ":21").rsplit(":", 1)
            print(ftp.connect(host, int(port)))
            print(ftp.login(next(lines), next(lines)))
        elif command == "cd":
            print(ftp.cwd(arg))
        elif command == "lcd":
            os.chdir(arg)
        elif command == "get":
            try:
                with open(arg, "wb") as local:
                    print(ftp.retrbinary("RETR " + arg, local.write))
            except ftplib.Error:
                os.remove(arg)
                raise
        elif command == "close":
            print(ftp.quit())
        elif command == "quit":
            break
    except (ftplib.Error, OSError) as error:
        print(error)

/* Stand-in for the process of Windows' ftp.exe, which Form1 looks for by the name ftp: built by
   stubs/run to stubs/ftp, it runs the client stubs/ftp.py beside it and ends when that ends. */
#include <limits.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

int main(int argc, char *argv[])
{
    char client[PATH_MAX + 4] = "";
    int status = 0;
    readlink("/proc/self/exe", client, PATH_MAX);
    strcat(client, ".py");
    if (fork() == 0)
        execv(client, argv);
    wait(&status);
    return WEXITSTATUS(status);
}

#!/bin/sh
# Stand-in for the program being updated: UpFileList.xml names it in RunExe, and the updater starts it when it is done.
echo "app.sh: the updated program has started"

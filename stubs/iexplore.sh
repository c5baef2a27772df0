#!/bin/sh
# Stand-in for the desktop browser: prints its arguments and appends them as a line to browser.log in the working directory.
echo "$*"
echo "$*" >> browser.log

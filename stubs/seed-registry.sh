#!/usr/bin/env bash
# Stand-in for Windows' own settings that QueryReg reads: writes the camera access value
# (Allow) and the precision touchpad's Enabled (1), their Windows defaults, into Mono's registry
# under $HOME/.mono/registry, in the files Mono keeps for HKCU.
set -eu
base="$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion"
camera="$base/deviceaccess/global/{e5323777-f976-4f5b-9b55-b94699c46e44}"
touchpad="$base/precisiontouchpad/status"
mkdir -p "$camera" "$touchpad"
printf '<values>\n<value name="Value"\ntype="string">Allow</value>\n</values>\n' > "$camera/values.xml"
printf '<values>\n<value name="Enabled"\ntype="int">1</value>\n</values>\n' > "$touchpad/values.xml"

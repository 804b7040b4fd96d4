MCS = mcs -r:System.Windows.Forms -r:System.DirectoryServices
MassEmail.exe: src/*.cs
	$(MCS) -target:winexe -out:$@ src/*.cs
check: MassEmail.exe
	$(MCS) -main:SetupForm -out:tests/test.exe src/*.cs tests/*.cs
	bash tests/run

-- SyleLor: the plug-in's sequences (LocalManager.CreateSIInvoiceNO, LocalManager.CreateSIPID).
create sequence seq_si_invoiceno start with 1 increment by 1 nocache;
create sequence seq_si_clinicno start with 1 increment by 1 nocache;

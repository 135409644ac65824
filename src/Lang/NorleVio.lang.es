NorleVio_Account_Blocked|Cuenta bloqueada: contacte al administrador.
NorleVio_Ajouter_Repertoire|Añadir carpeta
NorleVio_AlreadyOn_Error_Step1|NorleVio ya se está ejecutando en este equipo.
NorleVio_AlreadyOn_Error_Titre|NorleVio ya está en ejecución
NorleVio_Annuler|Cancelar
NorleVio_Armoire_Depot|Armario de destino
NorleVio_Armoires|Armarios NorleVio
NorleVio_Armoires_Sante|Armarios NorleVio Salud
NorleVio_Armoires_Suisse|Armarios NorleVio Suiza
NorleVio_Armoires_Titre|Plataforma de los armarios NorleVio
NorleVio_Boutons_LogOut|Desconectar
NorleVio_Boutons_Repertoires|Carpetas
NorleVio_Boutons_ToolTip_LogOut|Cerrar la sesión en NorleVio
NorleVio_Boutons_ToolTip_Repertoires|Gestionar las carpetas vigiladas
NorleVio_Boutons_ToolTip_Transferts|Ver las transferencias en curso
NorleVio_Boutons_Transferts|Transferencias
NorleVio_Chemin_Local|Carpeta local
NorleVio_Chemin_Surveillance|Elija la carpeta que desea vigilar
NorleVio_Chemin_Surveillance_Double|Carpeta ya asociada a otro origen: [chemin]
NorleVio_Chemin_Surveillance_Indisponible|Carpeta no encontrada: [chemin]
NorleVio_Chemin_Surveillance_Not_Empty|Atención: la carpeta [chemin] no está vacía. Los archivos que contiene también se enviarán a NorleVio.
NorleVio_Chemin_Surveillance_Other|La carpeta [chemin] ya está asociada a otro origen de NorleVio.
NorleVio_Chemin_Surveillance_Overwrite|La carpeta [chemin] se ha desvinculado de su origen anterior y se ha asociado al nuevo.
NorleVio_Chemin_Surveillance_Special|La carpeta [chemin] es o contiene una carpeta especial de Windows (Documentos, Escritorio, etc.). Elija otra carpeta.
NorleVio_Classeur_Depot|Archivador de destino
NorleVio_Close_Step1|¿Realmente desea salir de NorleVio?
NorleVio_Close_Step2|Una vez cerrado NorleVio:
NorleVio_Close_Step3|- las carpetas dejarán de vigilarse;
NorleVio_Close_Step4|- los archivos dejarán de enviarse a sus armarios NorleVio.
NorleVio_Close_Titre|Salir de NorleVio
NorleVio_Commentaire_Chemin_Surveillance_1|# Extensiones: indique las extensiones de los archivos que se recogerán (si está vacío, se recogen todos los archivos)
NorleVio_Commentaire_Chemin_Surveillance_2|# Separe las extensiones con ;
NorleVio_Commentaire_Chemin_Surveillance_3|# Ejemplo: "txt;log;rtf" recoge los archivos .txt, .log y .rtf, y nada más
NorleVio_Commentaire_Chemin_Surveillance_4|# * o un valor vacío recoge todas las extensiones
NorleVio_Connecting_Unavailable|Servidor NorleVio no disponible. Revise Internet.
NorleVio_Connexion|Iniciar sesión
NorleVio_Deleting|Cancelando las transferencias...
NorleVio_Destination|Destino en NorleVio
NorleVio_Destination_Folder_Error|Indique la carpeta que desea vigilar.
NorleVio_Editer_Extension|Haga clic para modificar la extensión
NorleVio_Empecher_Supprimer_Chemin_Surveillance|No se puede quitar esta carpeta: todavía hay transferencias de sus archivos en curso. Espere a que terminen o cancélelas y vuelva a intentarlo.
NorleVio_Enregistrer|Guardar
NorleVio_Espace_Norlevio|Destino en NorleVio
NorleVio_Header_Extension|Extensión de archivo vigilada
NorleVio_Identification_Email|Correo electrónico
NorleVio_Identification_Password|Contraseña
NorleVio_Identification_Remember_Me|Recordarme
NorleVio_Identification_Wrong|Correo electrónico o contraseña incorrectos.
NorleVio_Label_Repertoire|Carpeta vigilada
NorleVio_Loading|Cargando...
NorleVio_Manual_Proxy|Configuración manual del proxy
NorleVio_No_Proxy|Sin proxy
NorleVio_Non|No
NorleVio_Oui|Sí
NorleVio_PreUpload_Failed|No se ha podido preparar con el servidor de NorleVio el envío del archivo [file].
NorleVio_Proxy|Configuración del servidor proxy
NorleVio_Proxy_MDP|Contraseña
NorleVio_Proxy_Port|Puerto:
NorleVio_Proxy_User|Usuario
NorleVio_Reellement_Supprimer|¿Realmente desea quitar esta carpeta vigilada?
NorleVio_Repertoire_Surveille|Carpeta vigilada por NorleVio: los archivos que se coloquen aquí se envían automáticamente.
NorleVio_Supprimer_Chemin_Surveillance|Quitar la carpeta vigilada seleccionada
NorleVio_Supprimer_Chemin_Surveillance_question|¿Realmente desea dejar de vigilar esta carpeta?\nSus archivos dejarán de enviarse a NorleVio.
NorleVio_Supprimer_Chemin_Surveillance_titre|Quitar carpeta vigilada
NorleVio_Supprimer_Extensions|Quitar esta extensión
NorleVio_Title_IHM_NorleVioAgent|Mostrar NorleVio
NorleVio_Title_NorleVioAgent|Agente NorleVio
NorleVio_Title_NorleVioAgent_BackGround|NorleVio sigue ejecutándose en segundo plano. Haga doble clic en su icono para volver a abrir la ventana.
NorleVio_Title_Quit_NorleVioAgent|Salir de NorleVio
NorleVio_Transfert_ColumnHeader_Nom|Nombre del archivo
NorleVio_Transfert_ColumnHeader_Progression|Progreso
NorleVio_Transfert_Reponse_Empty_File|El archivo [file] está vacío y no se enviará.
NorleVio_Transfert_Reponse_ErrorCoherenceMD5|No se puede comprobar la integridad del archivo [file] (falta la suma de comprobación MD5).
NorleVio_Transfert_Reponse_Invalid_File_Id|El archivo [file] no tiene un identificador de transferencia válido.
NorleVio_Transfert_Reponse_ReadOnly_File|El archivo [file] es de solo lectura y no se enviará.
NorleVio_Transfert_Zip_Cancelled|Se ha cancelado la compresión del archivo [file].
NorleVio_Transfert_Zip_Error|Error al comprimir el archivo [file].
NorleVio_Transferts_CSV|Abrir la carpeta de informes de envío (CSV)
NorleVio_Transferts_Del|Cancelar las transferencias seleccionadas
NorleVio_Transferts_Del_Selection|Cancelar transferencias
NorleVio_Transferts_Pause|Pausar las transferencias y la vigilancia
NorleVio_Transferts_Play|Reanudar las transferencias y la vigilancia
NorleVio_Transferts_Selected_Del|¿Realmente desea cancelar las transferencias seleccionadas?\nSe conservará una copia de los archivos en este equipo.
NorleVio_Transferts_Selected_Restore|Las transferencias se han cancelado.\nSe ha guardado una copia de los archivos en la carpeta:\n[dir]
NorleVio_Unbind_Cancel|No
NorleVio_Unbind_OK|Desvincular
NorleVio_Unbind_Source_Effective|La carpeta se desvinculará de su origen anterior cuando haga clic en Aceptar.
NorleVio_Unbind_Source_Question|¿Realmente desea desvincular esta carpeta de su origen anterior?
NorleVio_Valider|Aceptar
NorleVio_Version|Versión [current_version]
NorleVio_repertoire_del|Quitar
NorleVio_repertoire_open|Abrir carpeta
NorleVio_transfert_grid_content|No hay transferencias en curso
NorleVio_transfert_grid_explain1|Haga clic en
NorleVio_transfert_grid_explain2|para elegir las carpetas que desea vigilar.
NorleVio_transfert_grid_explain3|Los archivos que se coloquen en estas carpetas se enviarán automáticamente a NorleVio.

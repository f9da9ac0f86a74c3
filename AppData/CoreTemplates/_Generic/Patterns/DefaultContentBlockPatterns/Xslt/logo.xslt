<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="logo">
		<div class="logo">
			<xsl:value-of select="text" disable-output-escaping="yes"/>
		</div>
	</xsl:template>
</xsl:stylesheet>
